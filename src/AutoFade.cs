using UnityEngine;

/// <summary>
/// Scene change with a fade: fades to a colour over fadeOut seconds, loads the scene, fades back
/// in over fadeIn seconds, then removes itself. Its object survives the load. The times are
/// unscaled, so a fade also runs while the game is paused.
/// </summary>
public class AutoFade : MonoBehaviour {
	private static AutoFade m_Instance;
	private string m_LevelName;
	private float m_FadeOutTime;
	private float m_FadeInTime;
	// The overlay colour; its alpha goes 0 -> 1 before the load and 1 -> 0 after it.
	private Color m_Color;
	private float time;
	private bool loaded;

	public static void LoadLevel (string level, float fadeOut, float fadeIn, Color color) {
		// A fade already running ignores the call.
		if (m_Instance) {
			return;
		}
		GameObject go = new GameObject("AutoFade");
		DontDestroyOnLoad(go);
		m_Instance = go.AddComponent<AutoFade>();
		m_Instance.m_LevelName = level;
		m_Instance.m_FadeOutTime = fadeOut;
		m_Instance.m_FadeInTime = fadeIn;
		m_Instance.m_Color = color;
		m_Instance.m_Color.a = 0;
	}

	void Update () {
		time += Time.unscaledDeltaTime;
		if (!loaded) {
			m_Color.a = time / m_FadeOutTime;
			if (time >= m_FadeOutTime) {
				m_Color.a = 1;
				Application.LoadLevel(m_LevelName);
				loaded = true;
				time = 0;
			}
		} else {
			m_Color.a = 1 - time / m_FadeInTime;
			if (time >= m_FadeInTime) {
				m_Color.a = 0;
				m_Instance = null;
				Destroy(gameObject);
			}
		}
	}
}
