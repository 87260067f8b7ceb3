/*
 * Keeps one on/off flag per quiz category for a category-picker screen, mirrors each flag into the
 * config store under a "customGame_" key, and tints two images per category to show its state. One
 * start method loads the flags from the config and another clears them all to 0. Click handlers
 * toggle one flag or set all of them, and each change ends with UpdateButtons repainting the
 * images. Two categories can only be switched on when their purchase record reads "Y"; otherwise a
 * buy frame opens, and BuyQuestionsPack hands the remembered product ID to the purchase component
 * on the same GameObject. The check methods look at which flags are 1 and, depending on the mode
 * stored by TypeOfTest, open the difficulty frame, switch menus, start a custom game, show the
 * special-test canvas, or show the no-category frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// State lives only in the private int flags below and in the config store. A flag counts as
/// selected only when it equals exactly 1, so any other stored number paints and checks as off,
/// though CheckCategoriesForSpecialTest still adds it to its sum.
/// </summary>
public class CategorySelectorController : MonoBehaviour
{
    //Game objects
    public PersistentInfo persistent_info;
    /// <summary>
    /// Menu switcher used by the check methods. The integer arguments are passed to ChangeMenu
    /// unchanged, and their meaning is defined by MenuWindowManager.
    /// </summary>
    public MenuWindowManager mwm;
    /// <summary>
    /// Used only when a custom game is accepted with at least one category selected.
    /// </summary>
    public CustomGameCreationController cgcc;
    /// <summary>
    /// Shown by all three check methods when the selection fails their rule, and hidden again by
    /// both start methods.
    /// </summary>
    public GameObject noCategoryFrame;
    /// <summary>
    /// Opened by SelectCustomDifficulty. Only the two start methods hide it; CheckDifficulty leaves
    /// it open.
    /// </summary>
    public GameObject difficultyFrame;
    /// <summary>
    /// Hidden only by StartingCategorySelectorWindow; StartingCategorySelectorWindowInNull leaves
    /// it as it is.
    /// </summary>
    public GameObject infoFrame;
    /// <summary>
    /// Activated in place of this GameObject once CheckCategoriesForSpecialTest counts three or
    /// more categories.
    /// </summary>
    public GameObject canvasSpecialTest;

    /// <summary>
    /// Purchase prompt. OpenBuyCanvas opens it, and BuyQuestionsPack closes it right after sending
    /// the purchase request. No start method hides it.
    /// </summary>
    public GameObject buyFrame;
    /// <summary>
    /// Receives package1 or package2, depending on which gated category opened the prompt.
    /// </summary>
    public Image buyFrame_image;
    /// <summary>
    /// Both texts come from LanguageManager keys built from the category name, so each gated
    /// category needs two matching localisation entries.
    /// </summary>
    public Text buyFrame_text1;
    public Text buyFrame_text2;
    /// <summary>
    /// Sprite for the first gated category. package2 serves the second.
    /// </summary>
    public Sprite package1;
    public Sprite package2;

    /// <summary>
    /// Each category has two images. The plain one is tinted white when selected and a dim
    /// (103,74,74) when not, while the _S one turns green or red. UpdateButtons writes both images
    /// of every pair on each call.
    /// </summary>
    public Image image_Videogames;
    public Image image_Videogames_S;
    public Image image_Films;
    public Image image_Films_S;
    public Image image_TV;
    public Image image_TV_S;
    public Image image_Literature;
    public Image image_Literature_S;
    public Image image_Manga;
    public Image image_Manga_S;
    public Image image_Anime;
    public Image image_Anime_S;
    public Image image_Comic;
    public Image image_Comic_S;
    public Image image_Boardgames;
    public Image image_Boardgames_S;
    public Image image_Rol;
    public Image image_Rol_S;
    public Image image_GeneralKnowledge;
    public Image image_GeneralKnowledge_S;
    public Image image_Fantasy;
    public Image image_Fantasy_S;
    public Image image_SciFi;
    public Image image_SciFi_S;
    public Image image_Terror;
    public Image image_Terror_S;
    public Image image_Fiction;
    public Image image_Fiction_S;
    public Image image_Dystopia;
    public Image image_Dystopia_S;
    public Image image_Computers;
    public Image image_Computers_S;
    public Image image_Science;
    public Image image_Science_S;
    public Image image_Tech;
    public Image image_Tech_S;
    public Image image_History;
    public Image image_History_S;
    public Image image_Art;
    public Image image_Art_S;
    public Image image_Paleon;
    public Image image_Paleon_S;
    public Image image_Mythology;
    public Image image_Mythology_S;
    public Image image_Animation;
    public Image image_Animation_S;
    public Image image_Music;
    public Image image_Music_S;
    public Image image_Sports;
    public Image image_Sports_S;
    public Image image_Otaku;
    public Image image_Otaku_S;
    public Image image_TheSimpsons;
    public Image image_TheSimpsons_S;
    /// <summary>
    /// The last pair belongs to the second purchase-gated category. Both gated pairs are painted
    /// exactly like the others.
    /// </summary>
    public Image image_Marvel;
    public Image image_Marvel_S;

    /// <summary>
    /// One flag per category, where 1 means selected and 0 means not. These initial values matter
    /// only until a start method runs, because both start methods overwrite every flag.
    /// </summary>
    private int customGame_Videogames = 1;
    private int customGame_Films = 1;
    private int customGame_TV = 1;
    private int customGame_Literature = 1;
    private int customGame_Manga = 1;
    private int customGame_Anime = 1;
    private int customGame_Comic = 1;
    private int customGame_Boardgames = 1;
    private int customGame_Rol = 1;
    private int customGame_GeneralKnowledge = 1;
    private int customGame_Fantasy = 1;
    private int customGame_SciFi = 1;
    private int customGame_Terror = 1;
    private int customGame_Fiction = 1;
    private int customGame_Dystopia = 1;
    private int customGame_Computers = 1;
    private int customGame_Science = 1;
    private int customGame_Tech = 1;
    private int customGame_History = 1;
    private int customGame_Art = 1;
    private int customGame_Paleon = 1;
    private int customGame_Mythology = 1;
    private int customGame_Animation = 1;
    private int customGame_Music = 1;
    private int customGame_Sports = 1;
    private int customGame_Otaku = 1;
    /// <summary>
    /// The two gated flags have no initializer, so they start at 0 while all the others start at 1.
    /// </summary>
    private int customGame_TheSimpsons;
    private int customGame_Marvel;
    /// <summary>
    /// Set only through TypeOfTest, and read by CheckCategories and CheckDifficulty. Until that
    /// call it stays 0, so CheckCategories only logs an error and CheckDifficulty does nothing.
    /// </summary>
    private int typeOfTest; //1 player quick, 2 player quick, custom

    /// <summary>
    /// Product ID carried from OpenBuyCanvas to BuyQuestionsPack. It is empty until a gated
    /// category opens the buy frame, and an unknown package name leaves it unchanged.
    /// </summary>
    private string currentBuyProductID = string.Empty;

    /// <summary>
    /// Loads all 28 flags from the config, hides the three frames and repaints. Each value goes
    /// through int.Parse, so a value it cannot read throws and stops the method before the frames
    /// are hidden or UpdateButtons runs. A readable number such as 2 is accepted and simply shows
    /// as off. Gated flags are taken as stored, with no purchase check here.
    /// </summary>
    public void StartingCategorySelectorWindow()
    {
        customGame_Videogames = int.Parse(Configuracion.getConfig("customGame_Videogames"));
        customGame_Films = int.Parse(Configuracion.getConfig("customGame_Films"));
        customGame_TV = int.Parse(Configuracion.getConfig("customGame_TV"));
        customGame_Literature = int.Parse(Configuracion.getConfig("customGame_Literature"));
        customGame_Manga = int.Parse(Configuracion.getConfig("customGame_Manga"));
        customGame_Anime = int.Parse(Configuracion.getConfig("customGame_Anime"));
        customGame_Comic = int.Parse(Configuracion.getConfig("customGame_Comic"));
        customGame_Boardgames = int.Parse(Configuracion.getConfig("customGame_Boardgames"));
        customGame_Rol = int.Parse(Configuracion.getConfig("customGame_Rol"));
        customGame_GeneralKnowledge = int.Parse(Configuracion.getConfig("customGame_GeneralKnowledge"));
        customGame_Fantasy = int.Parse(Configuracion.getConfig("customGame_Fantasy"));
        customGame_SciFi = int.Parse(Configuracion.getConfig("customGame_SciFi"));
        customGame_Terror = int.Parse(Configuracion.getConfig("customGame_Terror"));
        customGame_Fiction = int.Parse(Configuracion.getConfig("customGame_Fiction"));
        customGame_Dystopia = int.Parse(Configuracion.getConfig("customGame_Dystopia"));
        customGame_Computers = int.Parse(Configuracion.getConfig("customGame_Computers"));
        customGame_Science = int.Parse(Configuracion.getConfig("customGame_Science"));
        customGame_Tech = int.Parse(Configuracion.getConfig("customGame_Tech"));
        customGame_History = int.Parse(Configuracion.getConfig("customGame_History"));
        customGame_Art = int.Parse(Configuracion.getConfig("customGame_Art"));
        customGame_Paleon = int.Parse(Configuracion.getConfig("customGame_Paleon"));
        customGame_Mythology = int.Parse(Configuracion.getConfig("customGame_Mythology"));
        customGame_Animation = int.Parse(Configuracion.getConfig("customGame_Animation"));
        customGame_Music = int.Parse(Configuracion.getConfig("customGame_Music"));
        customGame_Sports = int.Parse(Configuracion.getConfig("customGame_Sports"));
        customGame_Otaku = int.Parse(Configuracion.getConfig("customGame_Otaku"));
        customGame_TheSimpsons = int.Parse(Configuracion.getConfig("customGame_TheSimpsons"));
        customGame_Marvel = int.Parse(Configuracion.getConfig("customGame_Marvel"));

        // Frames are hidden only after every value has been read, so a parse failure above leaves
        // any open frame visible.
        noCategoryFrame.SetActive(false);
        difficultyFrame.SetActive(false);
        infoFrame.SetActive(false);
        // Repaints from the freshly loaded fields; without this call the images would keep the
        // tint of the previous session's state.
        UpdateButtons();
    }

    /// <summary>
    /// Clears the selection. It writes "0" for every key in the config first and then zeroes the
    /// fields, so a later StartingCategorySelectorWindow reads the empty selection back. Only the
    /// no-category and difficulty frames are hidden; infoFrame and buyFrame keep their state.
    /// </summary>
    public void StartingCategorySelectorWindowInNull()
    {
        // Unlike the loader, this path involves no parsing, so it cannot fail on a bad stored
        // value.
        Configuracion.changeConfig("customGame_Videogames", "0");
        Configuracion.changeConfig("customGame_Films", "0");
        Configuracion.changeConfig("customGame_TV", "0");
        Configuracion.changeConfig("customGame_Literature", "0");
        Configuracion.changeConfig("customGame_Manga", "0");
        Configuracion.changeConfig("customGame_Anime", "0");
        Configuracion.changeConfig("customGame_Comic", "0");
        Configuracion.changeConfig("customGame_Boardgames", "0");
        Configuracion.changeConfig("customGame_Rol", "0");
        Configuracion.changeConfig("customGame_GeneralKnowledge", "0");
        Configuracion.changeConfig("customGame_Fantasy", "0");
        Configuracion.changeConfig("customGame_SciFi", "0");
        Configuracion.changeConfig("customGame_Terror", "0");
        Configuracion.changeConfig("customGame_Fiction", "0");
        Configuracion.changeConfig("customGame_Dystopia", "0");
        Configuracion.changeConfig("customGame_Computers", "0");
        Configuracion.changeConfig("customGame_Science", "0");
        Configuracion.changeConfig("customGame_Tech", "0");
        Configuracion.changeConfig("customGame_History", "0");
        Configuracion.changeConfig("customGame_Art", "0");
        Configuracion.changeConfig("customGame_Paleon", "0");
        Configuracion.changeConfig("customGame_Mythology", "0");
        Configuracion.changeConfig("customGame_Animation", "0");
        Configuracion.changeConfig("customGame_Music", "0");
        Configuracion.changeConfig("customGame_Sports", "0");
        Configuracion.changeConfig("customGame_Otaku", "0");
        Configuracion.changeConfig("customGame_TheSimpsons", "0");
        Configuracion.changeConfig("customGame_Marvel", "0");

        // The fields are set to match what was just written, because UpdateButtons reads the
        // fields and not the config.
        customGame_Videogames = 0;
        customGame_Films = 0;
        customGame_TV = 0;
        customGame_Literature = 0;
        customGame_Manga = 0;
        customGame_Anime = 0;
        customGame_Comic = 0;
        customGame_Boardgames = 0;
        customGame_Rol = 0;
        customGame_GeneralKnowledge = 0;
        customGame_Fantasy = 0;
        customGame_SciFi = 0;
        customGame_Terror = 0;
        customGame_Fiction = 0;
        customGame_Dystopia = 0;
        customGame_Computers = 0;
        customGame_Science = 0;
        customGame_Tech = 0;
        customGame_History = 0;
        customGame_Art = 0;
        customGame_Paleon = 0;
        customGame_Mythology = 0;
        customGame_Animation = 0;
        customGame_Music = 0;
        customGame_Sports = 0;
        customGame_Otaku = 0;
        customGame_TheSimpsons = 0;
        customGame_Marvel = 0;

        noCategoryFrame.SetActive(false);
        difficultyFrame.SetActive(false);
        UpdateButtons();
    }

    /// <summary>
    /// Repaints every category from its flag, comparing with exactly 1. For example,
    /// customGame_Films = 1 makes Films_S green (9,124,0) and Films white. A value of 0, or any
    /// other number, makes Films_S red and Films (103,74,74). It never reads the config and never
    /// changes a flag, so callers must update the fields before calling it.
    /// </summary>
    void UpdateButtons()
    {
        if (customGame_Videogames == 1)
        {
            // Color32 takes bytes in R, G, B, A order, and alpha 255 keeps both images fully
            // opaque in every branch.
            image_Videogames_S.color = new Color32(9, 124, 0, 255);
            image_Videogames.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Videogames_S.color = new Color32(255, 0, 0, 255);
            image_Videogames.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Films == 1)
        {
            image_Films_S.color = new Color32(9, 124, 0, 255);
            image_Films.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Films_S.color = new Color32(255, 0, 0, 255);
            image_Films.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_TV == 1)
        {
            image_TV_S.color = new Color32(9, 124, 0, 255);
            image_TV.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_TV_S.color = new Color32(255, 0, 0, 255);
            image_TV.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Literature == 1)
        {
            image_Literature_S.color = new Color32(9, 124, 0, 255);
            image_Literature.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Literature_S.color = new Color32(255, 0, 0, 255);
            image_Literature.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Manga == 1)
        {
            image_Manga_S.color = new Color32(9, 124, 0, 255);
            image_Manga.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Manga_S.color = new Color32(255, 0, 0, 255);
            image_Manga.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Anime == 1)
        {
            image_Anime_S.color = new Color32(9, 124, 0, 255);
            image_Anime.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Anime_S.color = new Color32(255, 0, 0, 255);
            image_Anime.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Comic == 1)
        {
            image_Comic_S.color = new Color32(9, 124, 0, 255);
            image_Comic.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Comic_S.color = new Color32(255, 0, 0, 255);
            image_Comic.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Boardgames == 1)
        {
            image_Boardgames_S.color = new Color32(9, 124, 0, 255);
            image_Boardgames.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Boardgames_S.color = new Color32(255, 0, 0, 255);
            image_Boardgames.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Rol == 1)
        {
            image_Rol_S.color = new Color32(9, 124, 0, 255);
            image_Rol.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Rol_S.color = new Color32(255, 0, 0, 255);
            image_Rol.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_GeneralKnowledge == 1)
        {
            image_GeneralKnowledge_S.color = new Color32(9, 124, 0, 255);
            image_GeneralKnowledge.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_GeneralKnowledge_S.color = new Color32(255, 0, 0, 255);
            image_GeneralKnowledge.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Fantasy == 1)
        {
            image_Fantasy_S.color = new Color32(9, 124, 0, 255);
            image_Fantasy.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Fantasy_S.color = new Color32(255, 0, 0, 255);
            image_Fantasy.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_SciFi == 1)
        {
            image_SciFi_S.color = new Color32(9, 124, 0, 255);
            image_SciFi.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_SciFi_S.color = new Color32(255, 0, 0, 255);
            image_SciFi.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Terror == 1)
        {
            image_Terror_S.color = new Color32(9, 124, 0, 255);
            image_Terror.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Terror_S.color = new Color32(255, 0, 0, 255);
            image_Terror.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Fiction == 1)
        {
            image_Fiction_S.color = new Color32(9, 124, 0, 255);
            image_Fiction.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Fiction_S.color = new Color32(255, 0, 0, 255);
            image_Fiction.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Dystopia == 1)
        {
            image_Dystopia_S.color = new Color32(9, 124, 0, 255);
            image_Dystopia.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Dystopia_S.color = new Color32(255, 0, 0, 255);
            image_Dystopia.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Computers == 1)
        {
            image_Computers_S.color = new Color32(9, 124, 0, 255);
            image_Computers.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Computers_S.color = new Color32(255, 0, 0, 255);
            image_Computers.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Science == 1)
        {
            image_Science_S.color = new Color32(9, 124, 0, 255);
            image_Science.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Science_S.color = new Color32(255, 0, 0, 255);
            image_Science.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Tech == 1)
        {
            image_Tech_S.color = new Color32(9, 124, 0, 255);
            image_Tech.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Tech_S.color = new Color32(255, 0, 0, 255);
            image_Tech.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_History == 1)
        {
            image_History_S.color = new Color32(9, 124, 0, 255);
            image_History.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_History_S.color = new Color32(255, 0, 0, 255);
            image_History.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Art == 1)
        {
            image_Art_S.color = new Color32(9, 124, 0, 255);
            image_Art.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Art_S.color = new Color32(255, 0, 0, 255);
            image_Art.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Paleon == 1)
        {
            image_Paleon_S.color = new Color32(9, 124, 0, 255);
            image_Paleon.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Paleon_S.color = new Color32(255, 0, 0, 255);
            image_Paleon.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Mythology == 1)
        {
            image_Mythology_S.color = new Color32(9, 124, 0, 255);
            image_Mythology.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Mythology_S.color = new Color32(255, 0, 0, 255);
            image_Mythology.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Animation == 1)
        {
            image_Animation_S.color = new Color32(9, 124, 0, 255);
            image_Animation.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Animation_S.color = new Color32(255, 0, 0, 255);
            image_Animation.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Music == 1)
        {
            image_Music_S.color = new Color32(9, 124, 0, 255);
            image_Music.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Music_S.color = new Color32(255, 0, 0, 255);
            image_Music.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Sports == 1)
        {
            image_Sports_S.color = new Color32(9, 124, 0, 255);
            image_Sports.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Sports_S.color = new Color32(255, 0, 0, 255);
            image_Sports.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Otaku == 1)
        {
            image_Otaku_S.color = new Color32(9, 124, 0, 255);
            image_Otaku.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Otaku_S.color = new Color32(255, 0, 0, 255);
            image_Otaku.color = new Color32(103, 74, 74, 255);
        }

        // Gated categories are painted by their flag alone, so a stored 1 shows as selected with
        // no purchase check in this method.
        if (customGame_TheSimpsons == 1)
        {
            image_TheSimpsons_S.color = new Color32(9, 124, 0, 255);
            image_TheSimpsons.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_TheSimpsons_S.color = new Color32(255, 0, 0, 255);
            image_TheSimpsons.color = new Color32(103, 74, 74, 255);
        }

        if (customGame_Marvel == 1)
        {
            image_Marvel_S.color = new Color32(9, 124, 0, 255);
            image_Marvel.color = new Color32(255, 255, 255, 255);
        }
        else
        {
            image_Marvel_S.color = new Color32(255, 0, 0, 255);
            image_Marvel.color = new Color32(103, 74, 74, 255);
        }
    }

    /// <summary>
    /// Toggles the category named by _category, writes the new value to the config at once, and
    /// repaints. The strings are the button names rather than the field suffixes, matching is
    /// case-sensitive, and a value other than 1 toggles to 1, so a stored 2 becomes 1 on the first
    /// click.
    /// </summary>
    public void ChangeCategoryValue(string _category)
    {
        switch (_category)
        {
            // Every free category follows this pattern: read the flag, flip it, and persist the
            // result as "0" or "1" under the key StartingCategorySelectorWindow reads.
            case "Videogames":
                if (customGame_Videogames == 1)
                {
                    customGame_Videogames = 0;
                }
                else
                {
                    customGame_Videogames = 1;
                }

                // Writing on every click means the selection survives leaving the screen without a
                // separate save step.
                Configuracion.changeConfig("customGame_Videogames", (customGame_Videogames.ToString()));
                break;

            case "Films":
                if (customGame_Films == 1)
                {
                    customGame_Films = 0;
                }
                else
                {
                    customGame_Films = 1;
                }

                Configuracion.changeConfig("customGame_Films", (customGame_Films.ToString()));
                break;

            case "TV":
                if (customGame_TV == 1)
                {
                    customGame_TV = 0;
                }
                else
                {
                    customGame_TV = 1;
                }

                Configuracion.changeConfig("customGame_TV", (customGame_TV.ToString()));
                break;

            case "Literature":
                if (customGame_Literature == 1)
                {
                    customGame_Literature = 0;
                }
                else
                {
                    customGame_Literature = 1;
                }

                Configuracion.changeConfig("customGame_Literature", (customGame_Literature.ToString()));
                break;

            case "Manga":
                if (customGame_Manga == 1)
                {
                    customGame_Manga = 0;
                }
                else
                {
                    customGame_Manga = 1;
                }

                Configuracion.changeConfig("customGame_Manga", (customGame_Manga.ToString()));
                break;

            case "Anime":
                if (customGame_Anime == 1)
                {
                    customGame_Anime = 0;
                }
                else
                {
                    customGame_Anime = 1;
                }

                Configuracion.changeConfig("customGame_Anime", (customGame_Anime.ToString()));
                break;

            case "Comic":
                if (customGame_Comic == 1)
                {
                    customGame_Comic = 0;
                }
                else
                {
                    customGame_Comic = 1;
                }

                Configuracion.changeConfig("customGame_Comic", (customGame_Comic.ToString()));
                break;

            case "Boardgames":
                if (customGame_Boardgames == 1)
                {
                    customGame_Boardgames = 0;
                }
                else
                {
                    customGame_Boardgames = 1;
                }

                Configuracion.changeConfig("customGame_Boardgames", (customGame_Boardgames.ToString()));
                break;

            case "Rol":
                if (customGame_Rol == 1)
                {
                    customGame_Rol = 0;
                }
                else
                {
                    customGame_Rol = 1;
                }

                Configuracion.changeConfig("customGame_Rol", (customGame_Rol.ToString()));
                break;

            case "GeneralKnowledge":
                if (customGame_GeneralKnowledge == 1)
                {
                    customGame_GeneralKnowledge = 0;
                }
                else
                {
                    customGame_GeneralKnowledge = 1;
                }

                Configuracion.changeConfig("customGame_GeneralKnowledge", (customGame_GeneralKnowledge.ToString()));
                break;

            case "Fantasy":
                if (customGame_Fantasy == 1)
                {
                    customGame_Fantasy = 0;
                }
                else
                {
                    customGame_Fantasy = 1;
                }

                Configuracion.changeConfig("customGame_Fantasy", (customGame_Fantasy.ToString()));
                break;

            case "SciFi":
                if (customGame_SciFi == 1)
                {
                    customGame_SciFi = 0;
                }
                else
                {
                    customGame_SciFi = 1;
                }

                Configuracion.changeConfig("customGame_SciFi", (customGame_SciFi.ToString()));
                break;

            case "Terror":
                if (customGame_Terror == 1)
                {
                    customGame_Terror = 0;
                }
                else
                {
                    customGame_Terror = 1;
                }

                Configuracion.changeConfig("customGame_Terror", (customGame_Terror.ToString()));
                break;

            case "Fiction":
                if (customGame_Fiction == 1)
                {
                    customGame_Fiction = 0;
                }
                else
                {
                    customGame_Fiction = 1;
                }

                Configuracion.changeConfig("customGame_Fiction", (customGame_Fiction.ToString()));
                break;

            case "Dystopia":
                if (customGame_Dystopia == 1)
                {
                    customGame_Dystopia = 0;
                }
                else
                {
                    customGame_Dystopia = 1;
                }

                Configuracion.changeConfig("customGame_Dystopia", (customGame_Dystopia.ToString()));
                break;

            case "Computers":
                if (customGame_Computers == 1)
                {
                    customGame_Computers = 0;
                }
                else
                {
                    customGame_Computers = 1;
                }

                Configuracion.changeConfig("customGame_Computers", (customGame_Computers.ToString()));
                break;

            case "Science":
                if (customGame_Science == 1)
                {
                    customGame_Science = 0;
                }
                else
                {
                    customGame_Science = 1;
                }

                Configuracion.changeConfig("customGame_Science", (customGame_Science.ToString()));
                break;

            // The button string differs from the field name here: "Technology" drives
            // customGame_Tech. Renaming either side sends the call to the default branch, which
            // only logs.
            case "Technology":
                if (customGame_Tech == 1)
                {
                    customGame_Tech = 0;
                }
                else
                {
                    customGame_Tech = 1;
                }

                Configuracion.changeConfig("customGame_Tech", (customGame_Tech.ToString()));
                break;

            case "History":
                if (customGame_History == 1)
                {
                    customGame_History = 0;
                }
                else
                {
                    customGame_History = 1;
                }

                Configuracion.changeConfig("customGame_History", (customGame_History.ToString()));
                break;

            case "Art":
                if (customGame_Art == 1)
                {
                    customGame_Art = 0;
                }
                else
                {
                    customGame_Art = 1;
                }

                Configuracion.changeConfig("customGame_Art", (customGame_Art.ToString()));
                break;

            // "Paleonthology" is the exact string a caller must send to toggle customGame_Paleon;
            // any other spelling falls to the default branch.
            case "Paleonthology":
                if (customGame_Paleon == 1)
                {
                    customGame_Paleon = 0;
                }
                else
                {
                    customGame_Paleon = 1;
                }

                Configuracion.changeConfig("customGame_Paleon", (customGame_Paleon.ToString()));
                break;

            case "Mythology":
                if (customGame_Mythology == 1)
                {
                    customGame_Mythology = 0;
                }
                else
                {
                    customGame_Mythology = 1;
                }

                Configuracion.changeConfig("customGame_Mythology", (customGame_Mythology.ToString()));
                break;

            case "Animation":
                if (customGame_Animation == 1)
                {
                    customGame_Animation = 0;
                }
                else
                {
                    customGame_Animation = 1;
                }

                Configuracion.changeConfig("customGame_Animation", (customGame_Animation.ToString()));
                break;

            case "Music":
                if (customGame_Music == 1)
                {
                    customGame_Music = 0;
                }
                else
                {
                    customGame_Music = 1;
                }

                Configuracion.changeConfig("customGame_Music", (customGame_Music.ToString()));
                break;

            case "Sports":
                if (customGame_Sports == 1)
                {
                    customGame_Sports = 0;
                }
                else
                {
                    customGame_Sports = 1;
                }

                Configuracion.changeConfig("customGame_Sports", (customGame_Sports.ToString()));
                break;

            case "Otaku":
                if (customGame_Otaku == 1)
                {
                    customGame_Otaku = 0;
                }
                else
                {
                    customGame_Otaku = 1;
                }

                Configuracion.changeConfig("customGame_Otaku", (customGame_Otaku.ToString()));
                break;

            // Gated category. Turning it off is always allowed, but turning it on needs the
            // purchase record to read exactly "Y". Without that, OpenBuyCanvas runs and the flag
            // keeps its old non-1 value, which is still written back to the config below.
            case "TheSimpsons":
                if(customGame_TheSimpsons == 1){
                    customGame_TheSimpsons = 0;
                }else if (Configuracion.getPurchase(CompleteProject.PurchaserController.GetProductIDWithValidConfigCharacters("com.unity3d.questionspack.packagesimpsons")) == "Y"){
                    customGame_TheSimpsons = 1;
                }else{
                    // Passes the raw case string, which OpenBuyCanvas uses both to build
                    // localisation keys and to choose the sprite and product ID.
                    OpenBuyCanvas(_category);
                }

                // Runs on all three branches, including the one that only opened the buy frame.
                Configuracion.changeConfig("customGame_TheSimpsons", (customGame_TheSimpsons.ToString()));
                break;

            // Same three-way rule as the previous case, with the other product ID and, through
            // OpenBuyCanvas, the other sprite.
            case "Marvel":
                if (customGame_Marvel == 1)
                {
                    customGame_Marvel = 0;
                }else if (Configuracion.getPurchase(CompleteProject.PurchaserController.GetProductIDWithValidConfigCharacters("com.unity3d.questionspack.packagemarvel")) == "Y")
                {
                    customGame_Marvel = 1;
                }
                else
                {
                    OpenBuyCanvas(_category);
                }

                Configuracion.changeConfig("customGame_Marvel", (customGame_Marvel.ToString()));
                break;

            // An unknown name logs and changes no flag, but UpdateButtons still runs below.
            default:
                Debug.Log("Category error: " + _category);
                break;
        }

        // Repaints after every call, so the clicked button shows its new state immediately.
        UpdateButtons();
    }

    /// <summary>
    /// Entry check for the quick modes and one custom path, requiring at least one flag equal to 1.
    /// With a selection it branches on typeOfTest: 1 and 2 both open the difficulty frame, whose
    /// choice then reaches CheckDifficulty, and 3 switches to menu 11. With no selection it only
    /// shows noCategoryFrame.
    /// </summary>
    public void CheckCategories()
    {
        if (customGame_Videogames == 1 ||
            customGame_Films == 1 ||
            customGame_TV == 1 ||
            customGame_Literature == 1 ||
            customGame_Manga == 1 ||
            customGame_Anime == 1 ||
            customGame_Comic == 1 ||
            customGame_Boardgames == 1 ||
            customGame_Rol == 1 ||
            customGame_GeneralKnowledge == 1 ||
            customGame_Fantasy == 1 ||
            customGame_SciFi == 1 ||
            customGame_Terror == 1 ||
            customGame_Fiction == 1 ||
            customGame_Dystopia == 1 ||
            customGame_Computers == 1 ||
            customGame_Science == 1 ||
            customGame_Tech == 1 ||
            customGame_History == 1 ||
            customGame_Art == 1 ||
            customGame_Paleon == 1 ||
            customGame_Mythology == 1 ||
            customGame_Animation == 1 ||
            customGame_Music == 1 ||
            customGame_Sports == 1 ||
            customGame_Otaku == 1 ||
            customGame_TheSimpsons == 1 ||
            customGame_Marvel == 1)
        {
            // The try covers only the switch. An exception thrown while opening the frame or
            // changing menu sends the user to menu 0 and writes the exception text into the object
            // named ErrorText.
            try
            {
                switch (typeOfTest)
                {
                    case 1:
                        SelectCustomDifficulty();
                        break;

                    case 2:
                        SelectCustomDifficulty();
                        break;

                    case 3:
                        mwm.ChangeMenu(11);
                        break;

                    // Reached when TypeOfTest was never called (typeOfTest still 0) or was given
                    // an unhandled value; it only logs and the screen stays as it is.
                    default:
                        Debug.Log("Type of test error: " + typeOfTest);
                        break;
                }
            }
            catch (System.Exception e)
            {
                // These lookups use GameObject.Find, which returns only active objects, so active
                // objects named "_Manager" and "ErrorText" must exist for the fallback itself to
                // succeed.
                GameObject.Find("_Manager").GetComponent<MenuWindowManager>().ChangeMenu(0);
                GameObject.Find("ErrorText").GetComponent<Text>().text = "Error when categories selection: (" + e + ")";
            }
        }
        else
        {
            noCategoryFrame.SetActive(true);
        }
    }

    /// <summary>
    /// Only shows the frame. The chosen difficulty arrives later through CheckDifficulty.
    /// </summary>
    public void SelectCustomDifficulty()
    {
        difficultyFrame.SetActive(true);
    }

    /// <summary>
    /// For typeOfTest 1 it starts the one-player quick test and switches to menu 5; for 2 it starts
    /// the two-player quick test and switches to menu 3. Any other value, including 3 and the unset
    /// 0, does nothing. _difficulty is passed on unchecked, and the test is started before the menu
    /// change.
    /// </summary>
    public void CheckDifficulty(int _difficulty)
    {
        switch (typeOfTest)
        {
            case 1:
                persistent_info.StartQuick1PlayerTest(_difficulty);
                mwm.ChangeMenu(5);
                break;

            case 2:
                persistent_info.StartQuick2PlayerTest(_difficulty);
                mwm.ChangeMenu(3);
                break;
        }
    }

    /// <summary>
    /// Applies the same at-least-one rule as CheckCategories when a custom game is accepted. On
    /// success cgcc.StartTest runs before the switch to menu 3. With nothing selected it switches
    /// to menu 12 first and then activates noCategoryFrame, so the frame is shown after the menu
    /// change.
    /// </summary>
    public void CheckCategoriesFromCustomGameAccept()
    {
        if (customGame_Videogames == 1 ||
            customGame_Films == 1 ||
            customGame_TV == 1 ||
            customGame_Literature == 1 ||
            customGame_Manga == 1 ||
            customGame_Anime == 1 ||
            customGame_Comic == 1 ||
            customGame_Boardgames == 1 ||
            customGame_Rol == 1 ||
            customGame_GeneralKnowledge == 1 ||
            customGame_Fantasy == 1 ||
            customGame_SciFi == 1 ||
            customGame_Terror == 1 ||
            customGame_Fiction == 1 ||
            customGame_Dystopia == 1 ||
            customGame_Computers == 1 ||
            customGame_Science == 1 ||
            customGame_Tech == 1 ||
            customGame_History == 1 ||
            customGame_Art == 1 ||
            customGame_Paleon == 1 ||
            customGame_Mythology == 1 ||
            customGame_Animation == 1 ||
            customGame_Music == 1 ||
            customGame_Sports == 1 ||
            customGame_Otaku == 1 ||
            customGame_TheSimpsons == 1||
            customGame_Marvel == 1)
        {
            cgcc.StartTest();
            mwm.ChangeMenu(3);
        }
        else
        {
            mwm.ChangeMenu(12);
            noCategoryFrame.SetActive(true);
        }
    }

    /// <summary>
    /// Adds the 28 flags and requires a total of 3 or more. With flags kept at 0 or 1, the sum is
    /// the number of selected categories: 2 selected gives 2 and shows noCategoryFrame, while 3
    /// gives 3 and passes. A stored value other than 0 or 1 is added as it is.
    /// </summary>
    public void CheckCategoriesForSpecialTest()
    {
		if (customGame_Videogames + customGame_Films + customGame_TV + customGame_Literature + customGame_Manga + customGame_Anime + customGame_Comic + customGame_Boardgames + customGame_Rol + customGame_GeneralKnowledge + customGame_Fantasy + customGame_SciFi + customGame_Terror + customGame_Fiction + customGame_Dystopia + customGame_Computers + customGame_Science + customGame_Tech + customGame_History + customGame_Art + customGame_Paleon + customGame_Mythology + customGame_Animation + customGame_Music + customGame_Sports + customGame_Otaku + customGame_TheSimpsons + customGame_Marvel >= 3)
        {
            // This GameObject is hidden and the special-test canvas is shown. The call continues
            // after SetActive(false), so the second line still runs.
            this.gameObject.SetActive(false);
            canvasSpecialTest.SetActive(true);
        }
        else
        {
            noCategoryFrame.SetActive(true);
        }
    }

    /// <summary>
    /// Sets every flag from _value through SelectedOrNot: 0 clears all, 1 selects all, and 2 picks
    /// each category independently at random. Each field is written to the config right after it is
    /// set, and UpdateButtons repaints once at the end.
    /// </summary>
    public void AllCategoriesSelected(int _value)
    {
        // Each free category calls SelectedOrNot separately, so with _value 2 every category gets
        // its own coin flip.
        customGame_Videogames = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Videogames", (customGame_Videogames.ToString()));
        customGame_Films = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Films", (customGame_Films.ToString()));
        customGame_TV = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_TV", (customGame_TV.ToString()));
        customGame_Literature = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Literature", (customGame_Literature.ToString()));
        customGame_Manga = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Manga", (customGame_Manga.ToString()));
        customGame_Anime = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Anime", (customGame_Anime.ToString()));
        customGame_Comic = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Comic", (customGame_Comic.ToString()));
        customGame_Boardgames = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Boardgames", (customGame_Boardgames.ToString()));
        customGame_Rol = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Rol", (customGame_Rol.ToString()));
        customGame_GeneralKnowledge = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_GeneralKnowledge", (customGame_GeneralKnowledge.ToString()));
        customGame_Fantasy = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Fantasy", (customGame_Fantasy.ToString()));
        customGame_SciFi = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_SciFi", (customGame_SciFi.ToString()));
        customGame_Terror = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Terror", (customGame_Terror.ToString()));
        customGame_Fiction = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Fiction", (customGame_Fiction.ToString()));
        customGame_Dystopia = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Dystopia", (customGame_Dystopia.ToString()));
        customGame_Computers = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Computers", (customGame_Computers.ToString()));
        customGame_Science = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Science", (customGame_Science.ToString()));
        customGame_Tech = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Tech", (customGame_Tech.ToString()));
        customGame_History = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_History", (customGame_History.ToString()));
        customGame_Art = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Art", (customGame_Art.ToString()));
        customGame_Paleon = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Paleon", (customGame_Paleon.ToString()));
        customGame_Mythology = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Mythology", (customGame_Mythology.ToString()));
        customGame_Animation = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Animation", (customGame_Animation.ToString()));
        customGame_Music = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Music", (customGame_Music.ToString()));
        customGame_Sports = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Sports", (customGame_Sports.ToString()));
        customGame_Otaku = SelectedOrNot(_value);
        Configuracion.changeConfig("customGame_Otaku", (customGame_Otaku.ToString()));
        // Gated categories follow _value only when their purchase record reads "Y"; otherwise they
        // are forced to 0. This way "select all" never turns on an unbought pack, and no buy frame
        // opens from here.
        if (Configuracion.getPurchase(CompleteProject.PurchaserController.GetProductIDWithValidConfigCharacters("com.unity3d.questionspack.packagesimpsons")) == "Y")
        {
            customGame_TheSimpsons = SelectedOrNot(_value);
        }
        else
        {
            // Forcing 0 also clears a previously stored 1 for an unbought pack.
            customGame_TheSimpsons = 0;
        }
        Configuracion.changeConfig("customGame_TheSimpsons", (customGame_TheSimpsons.ToString()));
        if (Configuracion.getPurchase(CompleteProject.PurchaserController.GetProductIDWithValidConfigCharacters("com.unity3d.questionspack.packagemarvel")) == "Y")
        {
            customGame_Marvel = SelectedOrNot(_value);
        }
        else
        {
            customGame_Marvel = 0;
        }
        Configuracion.changeConfig("customGame_Marvel", (customGame_Marvel.ToString()));

        UpdateButtons();
    }

    /// <summary>
    /// Maps _value to a flag: 2 means a coin flip, and anything else passes through unchanged.
    /// Random.value lies in [0, 1], so a value below 0.5 gives 0 and 0.5 or more gives 1, about
    /// half each. With _value 2 a run can even select nothing, which the check methods then reject.
    /// </summary>
    int SelectedOrNot(int _value)
    {
        if (_value == 2)
        {
            if (Random.value < 0.5f)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            return _value;
        }
    }

    /// <summary>
    /// Must be called before CheckCategories or CheckDifficulty. The value is stored unchecked, and
    /// only 1, 2 and 3 have a branch anywhere here.
    /// </summary>
    public void TypeOfTest(int _typeOfTest)
    {
        typeOfTest = _typeOfTest;
    }

    /// <summary>
    /// Opens the buy frame for a gated category. It fills both texts from the keys
    /// "Text_&lt;package&gt;Package" and "Text_&lt;package&gt;Package2", then sets the sprite and
    /// product ID. For any other name the texts still change, but the sprite and
    /// currentBuyProductID keep their previous values.
    /// </summary>
    void OpenBuyCanvas(string _package)
    {
        // The frame is activated before its contents are filled; all of this happens within one
        // call, so no half-filled frame is drawn.
        buyFrame.SetActive(true);
        buyFrame_text1.text = LanguageManager.getString("Text_" + _package + "Package");
        buyFrame_text2.text = LanguageManager.getString("Text_" + _package + "Package2");

        switch (_package)
        {
            case "TheSimpsons":
                buyFrame_image.sprite = package1;
                // Same product ID string that ChangeCategoryValue and AllCategoriesSelected pass
                // to getPurchase for this category.
                currentBuyProductID = "com.unity3d.questionspack.packagesimpsons";
                break;

            case "Marvel":
                buyFrame_image.sprite = package2;
                // Same product ID string that the purchase checks use for the second gated
                // category.
                currentBuyProductID = "com.unity3d.questionspack.packagemarvel";
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Sends the remembered product ID to the PurchaserController, which must be on this same
    /// GameObject, then closes the frame without waiting for a result. No flag changes here; a
    /// later toggle that finds the purchase recorded turns the category on. If called before
    /// OpenBuyCanvas, the ID is still empty.
    /// </summary>
    public void BuyQuestionsPack()
    {
        GetComponent<CompleteProject.PurchaserController>().BuyQuestionsPackByProductID(currentBuyProductID);
        buyFrame.SetActive(false);
    }
}
