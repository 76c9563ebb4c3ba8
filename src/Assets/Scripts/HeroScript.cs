/*
 * Fills the lobby's hero detail panel for one hero index from GameData.heroObj.dataArray and the
 * GameData.pifu unlock flags. It also forwards purchase presses to GameData.buyHero. Awake
 * registers the scene's instance, and GameData and LobbyHUDControl reach showUpDataHero through
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeroScript : MonoBehaviour
{
    private static HeroScript _instance;

    /// <summary>
    /// Returns the instance set in Awake, or builds one with new if none has been set.
    /// </summary>
    public static HeroScript Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new HeroScript();
            }
            return _instance;
        }
    }
    public Sprite[] heroTypeSprite;
    /// <summary> 0为金币1为钻石2为限时钻石 </summary>
    public Sprite[] buyTypeSprite;
    public Sprite[] heroNameSprite;
    public Image buyType;
    public Image heroNameImage;
    public Image heroTypeImage;
    public Text heroPrice;
    public Text heroMijiesuo;
    public GameObject yuan;
    public GameObject start;
    public GameObject buy;
    public void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {
    }


    void Update()
    {
    }

    public void buyHero(int id)
    {
        GameData.Instance.buyHero(id);
    }

    /// <summary>
    /// Locked heroes (pifu below 1) show the buy button and hide the start button. Pricetype 0 or 1
    /// shows buyTypeSprite[Pricetype], and yuan is shown only for type 1. Pricetype 2 or higher
    /// hides the icon and instead shows the distance requirement built from Jiesuomi. Unlocked
    /// heroes show only the start button. The name, type sprite and price text are set in every
    /// case, even when they are hidden.
    /// </summary>
    public void showUpDataHero(int id)
    {
        if (GameData.pifu[id] < 1)
        {
            buyType.gameObject.SetActive(true);
            heroPrice.gameObject.SetActive(true);
            buy.SetActive(true);
            start.SetActive(false);
            if (GameData.Instance.heroObj.dataArray[id].Pricetype < 2)
            {
                buyType.gameObject.SetActive(true);
                heroMijiesuo.gameObject.SetActive(false);
                // Pricetype is used directly as an index, so buyTypeSprite needs an entry for
                // types 0 and 1.
                buyType.sprite = buyTypeSprite[GameData.Instance.heroObj.dataArray[id].Pricetype];
                if (GameData.Instance.heroObj.dataArray[id].Pricetype == 0)
                {
                    yuan.SetActive(false);
                }
                else
                {
                    yuan.SetActive(true);
                }
            }
            else
            {
                heroMijiesuo.gameObject.SetActive(true);
                buyType.gameObject.SetActive(false);
                heroMijiesuo.text = "记录超过" + GameData.Instance.heroObj.dataArray[id].Jiesuomi + "后解锁";
            }
        }
        else
        {
            buyType.gameObject.SetActive(false);
            heroPrice.gameObject.SetActive(false);
            heroMijiesuo.gameObject.SetActive(false);
            buy.SetActive(false);
            start.SetActive(true);
        }
        heroNameImage.sprite = heroNameSprite[id];
        heroTypeImage.sprite = heroTypeSprite[GameData.Instance.heroObj.dataArray[id].Type];
        heroPrice.text = GameData.Instance.heroObj.dataArray[id].Price.ToString();


    }
}
