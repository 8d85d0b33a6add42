// Stand-in for the SmartLocalization plug-in. A language is a text file under Resources/Localization,
// one "key=value" line per text; the machine's culture picks the system language.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace SmartLocalization
{
    public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

    public class SmartCultureInfo
    {
        public string languageCode;

        public SmartCultureInfo(string languageCode) { this.languageCode = languageCode; }
    }

    public class LanguageManager : MonoBehaviour
    {
        const string Folder = "Localization/";
        static LanguageManager current;
        readonly Dictionary<string, string> texts = new Dictionary<string, string>();

        public static LanguageManager Instance
        {
            get
            {
                if (current == null)
                    current = PluginObject.Create<LanguageManager>();
                return current;
            }
        }

        public static bool HasInstance { get { return current != null; } }

        public event ChangeLanguageEventHandler OnChangeLanguage;

        /// <summary>The machine's language when a file for it ships, else null.</summary>
        public SmartCultureInfo GetSupportedSystemLanguage()
        {
            string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            return Resources.Load(Folder + code) is TextAsset ? new SmartCultureInfo(code) : null;
        }

        public void ChangeLanguage(string languageCode)
        {
            TextAsset file = Resources.Load(Folder + languageCode) as TextAsset;
            if (file == null)
            {
                Debug.Log("LanguageManager: no language file for " + languageCode);
                return;
            }
            texts.Clear();
            foreach (string line in file.text.Split('\n'))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    texts[line.Substring(0, split).Trim()] = line.Substring(split + 1).TrimEnd('\r');
            }
            if (OnChangeLanguage != null)
                OnChangeLanguage(this);
        }

        public string GetTextValue(string key)
        {
            string value;
            return key != null && texts.TryGetValue(key, out value) ? value : key;
        }
    }
}
