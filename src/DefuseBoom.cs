/*
 * Keypad for the bomb code: each digit button appends to the shared Bomb.inputString, and Enter
 * checks it against Bomb.randomString. A seventh digit or a wrong Enter clears the input and sets
 * Bomb.dead, while a correct Enter sets Bomb.enter and hides bombPanel.
 */
using UnityEngine;
public class DefuseBoom : MonoBehaviour {
	public GameObject bombPanel;
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if(control.name == "Button 0")
		{
			// Adding an int to a string appends its decimal text, so "12345" becomes "123450".
			Bomb.inputString +=0;
			// At most six digits are kept; a seventh press counts as a failure, and the input is
			// not trimmed.
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 1")
		{
			Bomb.inputString +=1;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 2")
		{
			Bomb.inputString +=2;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 3")
		{
			Bomb.inputString +=3;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 4")
		{
			Bomb.inputString +=4;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 5")
		{
			Bomb.inputString +=5;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 6")
		{
			Bomb.inputString +=6;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 7")
		{
			Bomb.inputString +=7;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 8")
		{
			Bomb.inputString +=8;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button 9")
		{
			Bomb.inputString +=9;
			if(Bomb.inputString.Length >6)
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
		else if(control.name == "Button Enter")
		{
			// The input holds at most six digits here, so together with the >= 6 test only exactly
			// six digits equal to the start of randomString pass. randomString must be at least as
			// long as the input, or Substring throws.
			if(Bomb.randomString.Substring (0,Bomb.inputString.Length) == Bomb.inputString && Bomb.inputString.Length >= 6)
			{
				Bomb.enter = true;
				bombPanel.SetActive(false);
			}
			else
			{
				Bomb.inputString = "";
				Bomb.dead = true;
			}
		}
	}
}
