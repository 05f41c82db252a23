using UnityEngine;

/// <summary>
/// Achievement flags (1 when earned) and the kill counts they are earned by.
/// </summary>
public static class AchievementState {
	public static int[] achievement = new int[42];
	public static int number_mouse = 0;
	public static int number_hippo = 0;
	public static int number_monkey = 0;
}
