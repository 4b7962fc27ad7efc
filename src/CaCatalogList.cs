/*
 * Builds a catalog screen of evolution buttons and shows each button's artwork once the player's
 * saved progress reaches it. Awake loads the Gauge and Footer scenes, caches the buttons named
 * Evolution2 to Evolution15 and starts looping music. Start then reads the saved level and swaps
 * in the unlocked sprites. A click handler ignores a button whose normalSprite is still its scene
 * default; otherwise it stores the chosen number in PlayerPrefs and loads CaCatalog.
 */
using UnityEngine;

public class CaCatalogList : MonoBehaviour {
    
    /// <summary>
    /// Public, so it shows in the Inspector, but Start always overwrites it from the saved "Level".
    /// </summary>
    public int evolutionLevel;
    private UIButton evolution2Button;
    private UIButton evolution3Button;
    private UIButton evolution4Button;
    private UIButton evolution5Button;
    private UIButton evolution6Button;
    private UIButton evolution7Button;
    private UIButton evolution8Button;
    private UIButton evolution9Button;
    private UIButton evolution10Button;
    private UIButton evolution11Button;
    private UIButton evolution12Button;
    private UIButton evolution13Button;
    private UIButton evolution14Button;
    private UIButton evolution15Button;

	void Awake ()
    {
        Application.LoadLevelAdditive("Gauge");
        Application.LoadLevelAdditive("Footer");
        
        // If Find returns null, Awake throws here. If the object has no UIButton, the `as` cast
        // leaves the field null, and Start throws when it sets that button's sprite.
        evolution2Button = GameObject.Find("Evolution2").GetComponent(typeof(UIButton)) as UIButton;
        evolution3Button = GameObject.Find("Evolution3").GetComponent(typeof(UIButton)) as UIButton;
        evolution4Button = GameObject.Find("Evolution4").GetComponent(typeof(UIButton)) as UIButton;
        evolution5Button = GameObject.Find("Evolution5").GetComponent(typeof(UIButton)) as UIButton;
        evolution6Button = GameObject.Find("Evolution6").GetComponent(typeof(UIButton)) as UIButton;
        evolution7Button = GameObject.Find("Evolution7").GetComponent(typeof(UIButton)) as UIButton;
        evolution8Button = GameObject.Find("Evolution8").GetComponent(typeof(UIButton)) as UIButton;
        evolution9Button = GameObject.Find("Evolution9").GetComponent(typeof(UIButton)) as UIButton;
        evolution10Button = GameObject.Find("Evolution10").GetComponent(typeof(UIButton)) as UIButton;
        evolution11Button = GameObject.Find("Evolution11").GetComponent(typeof(UIButton)) as UIButton;
        evolution12Button = GameObject.Find("Evolution12").GetComponent(typeof(UIButton)) as UIButton;
        evolution13Button = GameObject.Find("Evolution13").GetComponent(typeof(UIButton)) as UIButton;
        evolution14Button = GameObject.Find("Evolution14").GetComponent(typeof(UIButton)) as UIButton;
        evolution15Button = GameObject.Find("Evolution15").GetComponent(typeof(UIButton)) as UIButton;
        
        // The AudioSource is added at runtime, so the scene object doesn't need one of its own.
        AudioSource source = gameObject.AddComponent<AudioSource>();
        AudioClip clip = (AudioClip)Resources.Load("Sounds/BGM/shiie_bgm5", typeof(AudioClip));
        source.clip = clip;
        source.volume = Const.BGM_VOLUME;
        source.Play();
        source.loop = true;        
	}

    void Start ()
    {
        // A missing "Level" key reads as 0 before the mapping. If the mapped string is not
        // numeric, int.Parse throws.
        evolutionLevel = int.Parse(Common.ConvertLevelToFolderNum(PlayerPrefs.GetInt("Level")));

        // Start runs after every Awake in the scene, so the cached buttons are already set here.
        // Keep this order aligned with the counter i below, because a button's position decides
        // which sprite number it gets.
        UIButton[] buttons = new UIButton[14]{
            evolution2Button, evolution3Button, evolution4Button, 
            evolution5Button, evolution6Button, evolution7Button, 
            evolution8Button, evolution9Button, evolution10Button, 
            evolution11Button, evolution12Button, evolution13Button, 
            evolution14Button, evolution15Button
        };

        // i is incremented before use, so the first button (Evolution2) gets 2 and the last gets
        // 15.
        int i = 1;
        foreach(UIButton button in buttons){
            i++;

            // For example, with evolutionLevel 5, buttons 2 to 5 get evolution2 to evolution5 and
            // buttons 6 to 12 keep their scene sprite. When the level is below 13, 14 or 15, those
            // buttons are revealed only when their own PlayerPrefs flag equals 1.
            if(i <= evolutionLevel){
                button.normalSprite = "evolution"+i;
            }else if(i == 13){
                if(PlayerPrefs.GetInt(Const.RARE1_VIEW) == 1){
                    button.normalSprite = "evolution"+i;
                }
            }else if(i == 14){
                if(PlayerPrefs.GetInt(Const.RARE2_VIEW) == 1){
                    button.normalSprite = "evolution"+i;
                }
            }else if(i == 15){
                if(PlayerPrefs.GetInt(Const.S_RARE1_VIEW) == 1){
                    button.normalSprite = "evolution"+i;
                }
            }
        }

    }
	
	void Update ()
    {
        // On Android the hardware back button arrives as Escape; it is checked on key release.
        if(Application.platform == RuntimePlatform.Android){
            if(Input.GetKeyUp(KeyCode.Escape)){
                Application.LoadLevel("CaCatalog");
            }
        }    
	}

    /// <summary>
    /// This handler has no lock check, so the first evolution is always selectable.
    /// </summary>
    public void Evolution1OnClick()
    {
        PlayerPrefs.SetInt("CaEvolution",1);
        PlayerPrefs.SetString("caTextDetail", "1");
        Application.LoadLevel("CaCatalog");
    }

    public void Evolution2OnClick()
    {
        // "top2" is taken as this button's locked sprite. If Start didn't replace it, the click
        // does nothing, so this name must match the scene's default sprite.
        if(evolution2Button.normalSprite != "top2"){
            PlayerPrefs.SetInt("CaEvolution",2);
            PlayerPrefs.SetString("caTextDetail", "2");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution3OnClick()
    {
        if(evolution3Button.normalSprite != "top3"){
            PlayerPrefs.SetInt("CaEvolution",3);
            PlayerPrefs.SetString("caTextDetail", "3");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution4OnClick()
    {
        if(evolution4Button.normalSprite != "top4"){
            PlayerPrefs.SetInt("CaEvolution",4);
            PlayerPrefs.SetString("caTextDetail", "4");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution5OnClick()
    {
        if(evolution5Button.normalSprite != "top5"){
            PlayerPrefs.SetInt("CaEvolution",5);
            PlayerPrefs.SetString("caTextDetail", "5");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution6OnClick()
    {
        // Buttons 6 to 10 use middle1 to middle5 as their locked sprite, and buttons 11 to 15 use
        // bottom1 to bottom5.
        if(evolution6Button.normalSprite != "middle1"){
            PlayerPrefs.SetInt("CaEvolution",6);
            PlayerPrefs.SetString("caTextDetail", "6");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution7OnClick()
    {
        if(evolution7Button.normalSprite != "middle2"){
            PlayerPrefs.SetInt("CaEvolution",7);
            PlayerPrefs.SetString("caTextDetail", "7");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution8OnClick()
    {
        if(evolution8Button.normalSprite != "middle3"){
            PlayerPrefs.SetInt("CaEvolution",8);
            PlayerPrefs.SetString("caTextDetail", "8");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution9OnClick()
    {
        if(evolution9Button.normalSprite != "middle4"){
            PlayerPrefs.SetInt("CaEvolution",9);
            PlayerPrefs.SetString("caTextDetail", "9");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution10OnClick()
    {
        if(evolution10Button.normalSprite != "middle5"){
            PlayerPrefs.SetInt("CaEvolution",10);
            PlayerPrefs.SetString("caTextDetail", "10");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution11OnClick()
    {
        if(evolution11Button.normalSprite != "bottom1"){
            PlayerPrefs.SetInt("CaEvolution",11);
            PlayerPrefs.SetString("caTextDetail", "11");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution12OnClick()
    {
        if(evolution12Button.normalSprite != "bottom2"){
            PlayerPrefs.SetInt("CaEvolution",12);
            PlayerPrefs.SetString("caTextDetail", "12");
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution13OnClick()
    {
        // Handlers 13 to 15 don't write caTextDetail, so the value saved by an earlier selection
        // stays in PlayerPrefs.
        if(evolution13Button.normalSprite != "bottom3"){
            PlayerPrefs.SetInt("CaEvolution",13);
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution14OnClick()
    {
        if(evolution14Button.normalSprite != "bottom4"){
            PlayerPrefs.SetInt("CaEvolution",14);
            Application.LoadLevel("CaCatalog");
        }
    }

    public void Evolution15OnClick()
    {
        if(evolution15Button.normalSprite != "bottom5"){
            PlayerPrefs.SetInt("CaEvolution",15);
            Application.LoadLevel("CaCatalog");
        }
    }

    /// <summary>
    /// Leaves CaEvolution and caTextDetail as they were.
    /// </summary>
    public void backOnClick()
    {
        Application.LoadLevel("CaCatalog");
    }
}
