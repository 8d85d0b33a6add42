/*
 * Connects TextMesh objects to the SmartLocalization LanguageManager. The static Init chooses and
 * applies the game language. Each instance sets its TextMesh from Key when enabled. The static
 * helpers translate keys for other objects or return translated strings.
 */
using UnityEngine;
using SmartLocalization;

[RequireComponent(typeof(TextMesh))]
public class Translatable : MonoBehaviour {
	public string Key = string.Empty;
	private TextMesh translatedText;
	public string AdditionalText { get; set; }
	private static bool initialized = false;

	/// <summary>
	/// Only the first call picks a language, and only if none is stored yet. It uses the system
	/// language when a supported one is found and BellariaUtils accepts it, and otherwise "en". A
	/// stored choice is kept. Every call, not just the first, then applies the stored language.
	/// </summary>
	public static void Init() {
		if (!initialized) {
			initialized = true;
			SmartCultureInfo sysInfo = LanguageManager.Instance.GetSupportedSystemLanguage();
			if (sysInfo != null) {
				if (BellariaUtils.GetLanguageString() == string.Empty) {
					if (BellariaUtils.IsLanguageSupported(sysInfo.languageCode)) {
						BellariaUtils.SetLanguage(sysInfo.languageCode);
					} else {
						BellariaUtils.SetLanguage("en");
					}
				}
			} else if (BellariaUtils.GetLanguageString() == string.Empty) {
				BellariaUtils.SetLanguage("en");
			}
		}
		LanguageManager.Instance.ChangeLanguage(BellariaUtils.GetLanguageString());
	}

	void OnEnable() {
		translatedText = this.gameObject.GetComponent<TextMesh>();
		// An empty Key leaves the text as authored.
		if (translatedText != null && Key != string.Empty) {
			translatedText.text = LanguageManager.Instance.GetTextValue(Key);
		}
	}

	/// <summary>
	/// A null TextMesh is ignored. Upper case is applied to the translated text.
	/// </summary>
	public static void SetTranslation(TextMesh textMesh, string key, bool upperCase = false) {
		if (textMesh != null) {
			if (upperCase) {
				textMesh.text = LanguageManager.Instance.GetTextValue(key).ToUpper();
			} else {
				textMesh.text = LanguageManager.Instance.GetTextValue(key);
			}
		}
	}

	/// <summary>
	/// Sets Key. The visible text updates the next time the object is enabled, or at once in
	/// capitals with upperCase.
	/// </summary>
	public static void SetTranslation(GameObject go, string key, bool upperCase = false) {
		if (go != null && go.GetComponent<Translatable>() != null) {
			go.GetComponent<Translatable>().Key = key;
			if (upperCase) {
				// ChangeText fetches the TextMesh itself when OnEnable has not run yet.
				go.GetComponent<Translatable>().ChangeText(key, true);
			}
		}
	}

	public static string GetTranslation(string key, bool upperCase = false) {
		if (upperCase) {
			return LanguageManager.Instance.GetTextValue(key).ToUpper();
		} else {
			return LanguageManager.Instance.GetTextValue(key);
		}
	}

	/// <summary>
	/// Every "{parameter}" token is replaced, so "Level {parameter}" with "3" gives "Level 3".
	/// Upper-casing comes before the replace, so the parameter keeps its own case.
	/// </summary>
	public static string GetTranslation(string key, string parameter, bool upperCase = false) {
		string text = string.Empty;
		if (upperCase) {
			text = LanguageManager.Instance.GetTextValue(key).ToUpper();
		} else {
			text = LanguageManager.Instance.GetTextValue(key);
		}
		return text.Replace("{parameter}", parameter);
	}

	/// <summary>
	/// Key is not changed here, so the next OnEnable shows Key's text again.
	/// </summary>
	public void ChangeText(string key, bool upperCase = false) {
		if (translatedText == null) {
			translatedText = this.gameObject.GetComponent<TextMesh>();
		}
		if (upperCase) {
			translatedText.text = LanguageManager.Instance.GetTextValue(key).ToUpper();
		} else {
			translatedText.text = LanguageManager.Instance.GetTextValue(key);
		}
	}
}
