using System.Collections;
using System.Globalization;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

/// <summary>
/// Sets the Text component's text from the Language strings
/// loaded by the Language class via SmartLocalization.
/// </summary>
[RequireComponent(typeof(Text))]
[DisallowMultipleComponent]
public class LocalizeText : MonoBehaviour
{
    /// <summary>
    /// When set, English also takes the non-English branch: the Kimberley-or-Arial choice, the bold
    /// rules and the halved outline.
    /// </summary>
    public bool ForceSafeFont;
    public bool ForceBold;
    public bool ForceNoBold;

    /// <summary>
    /// FormerlySerializedAs keeps values saved under the old field name "Key" when scenes and
    /// prefabs load.
    /// </summary>
    [SerializeField]
    [FormerlySerializedAs("Key")]
    private string key;
    /// <summary>
    /// Setting Key localizes at once, so code can change a label's text at runtime.
    /// </summary>
    public string Key
    {
        get { return key; }
        set
        {
            key = value;
            Localize();
        }
    }

    private Text text;
    private Font defaultFont;
    private Outline outline;
    private Vector2 defaultOutlineDistance;

    /// <summary>
    /// Font and outline distance are captured once, before any Localize call changes them, so every
    /// language switch starts from the prefab values instead of compounding.
    /// </summary>
    private void Awake()
    {
        text = GetComponent<Text>();
        defaultFont = text.font;

        outline = GetComponent<Outline>();

        if (outline != null)
        {
            defaultOutlineDistance = outline.effectDistance;
        }


        // Subscribed here and removed in OnDestroy rather than in OnEnable/OnDisable, so a
        // disabled label still follows language changes.
        LanguageManager.Instance.OnChangeLanguage += Localize;
    }

    private void OnEnable()
    {
        Localize();
    }

    private void OnDestroy()
    {
        LanguageManager.Instance.OnChangeLanguage -= Localize;
    }

    /// <summary>
    /// Sets the Text component's text to the Language value named with Key.
    /// </summary>
    private void Localize(LanguageManager languageManager = null)
    {
        // Skipped in edit mode and whenever the Text has not been found yet.
        if (Application.isPlaying && text != null)
        {
            text.text = Language.GetString(Key);

            // Text in this font is shown in capitals. Turkish needs its own culture so that i
            // becomes İ, not I.
            if (defaultFont.name == "BulletproofBB")
            {
                if (LanguageManager.Instance.LoadedLanguage == "tr")
                {
                    text.text = text.text.ToUpper(new CultureInfo("tr-TR"));
                }
                else
                {
                    text.text = text.text.ToUpperInvariant();
                }
            }

            // English
            if (LanguageManager.Instance.LoadedLanguage == "en" && !ForceSafeFont)
            {
                // English restores the captured font, style and outline, undoing an earlier switch
                // to another language.
                text.font = defaultFont;
                text.fontStyle = FontStyle.Normal;
                if (outline != null)
                {
                    outline.effectDistance = defaultOutlineDistance;
                }
            }
            else
            {
                // HACK: only Kimberley is a complete font. The other fonts will fail to
                // display certain characters on some menus and game screens, and that's
                // a little tricky to check for in advance, so I'll just make a special
                // case.
                if ((defaultFont.name == "Kimberley") &&
                    (LanguageManager.Instance.LoadedLanguage == "en" ||
                     LanguageManager.Instance.LoadedLanguage == "fr" ||
                     LanguageManager.Instance.LoadedLanguage == "es" ||
                     LanguageManager.Instance.LoadedLanguage == "it" ||
                     LanguageManager.Instance.LoadedLanguage == "pt" ||
                     LanguageManager.Instance.LoadedLanguage == "tr"))
                {
                    text.font = defaultFont;
                }
                else
                {
                    // For everything else, to be safe, switch to Arial.
                    text.font = Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
                }

                if ((LanguageManager.Instance.LoadedLanguage == "ko" && !ForceBold) || // Korean. (Reads better without bold.)
                    (LanguageManager.Instance.LoadedLanguage == "ja" && !ForceBold) || // Japanese. (Reads better without bold.)
                    (LanguageManager.Instance.LoadedLanguage == "zh-CHS" && !ForceBold) || // Chinese
                    ForceNoBold ||
                    defaultFont.name == "Kimberley" || // Bold is ugly on this cursive font.
                    defaultFont.name == "Lakefont")
                {
                    text.fontStyle = FontStyle.Normal;
                }
                else
                {
                    text.fontStyle = FontStyle.Bold;
                }

                // HACK: the Outline has a hardcoded value in a prefab, so we have to
                // override it here for the safe font.
                if (outline != null)
                {
                    // Halved from the captured default, never from the current value, so repeated
                    // calls give the same distance.
                    outline.effectDistance = defaultOutlineDistance / 2;
                }
            }

            // Only text with no spaces is checked. StartCoroutine needs an active object, hence
            // the activeInHierarchy test.
            if (gameObject.activeInHierarchy && !text.text.Contains(" "))
            {
                StartCoroutine(CheckSingleLineOverflow());
            }
        }
    }

    IEnumerator CheckSingleLineOverflow()
    {
        // Wait a frame so the generator has laid out the new text before lineCount is read.
        yield return null;
        // HACK: For single words, make sure they don't wrap in the
        // middle.
        if (text.cachedTextGenerator.lineCount > 1)
        {
            // Lowers the maximum size by 2 once per check.
            text.resizeTextMaxSize -= 2;
        }
    }
}
