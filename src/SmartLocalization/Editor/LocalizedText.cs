using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
	[RequireComponent(typeof(Text))]
	public class LocalizedText : MonoBehaviour 
	{
		public string localizedKey = "INSERT_KEY_HERE";
		
		Text textObject;

		// Use this for initialization
		void Start()
		{	
			// Get text component
			textObject = GetComponent<Text>();
			
			LanguageManager languageManager = LanguageManager.Instance;
			
			// Register the delegate with the event
			languageManager.OnChangeLanguage += OnChangeLanguage;
			
			// Change the text
			OnChangeLanguage(languageManager);
		}
		
		void OnDestroy()
		{
			// If the manager has not been awoken yet, quit
			if(!LanguageManager.HasInstance)
				return;

			LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
		}
		
		void OnChangeLanguage(LanguageManager languageManager)
		{	
			textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
		}
	}
}
