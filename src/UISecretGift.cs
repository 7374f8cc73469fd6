using UnityEngine;
using SimpleJson;

public class UISecretGift : MonoBehaviour
{
    [SerializeField]
    private UILabel timeDisplay;

    [SerializeField]
    private UISprite sprite;
        
    private Item m_RewardItem;
    private float m_TimeLeft;
    private TweenScale scaleTween;

    public float TimeLeft
    {
        get { return m_TimeLeft; }
    }

    public Item RewardItem
    {
        get { return m_RewardItem; }
    }

    void Start()
    {
        scaleTween = GetComponent<TweenScale>();
    }

    public void Set(JSONNode json)
    {
        object timeValue;
            
        int timeLeft = 0;
        string itemId = "0"; // Give it some random ass value for now. We check for nulls later.

        if (json.TryGetValue("timeLeft", out timeValue))
        {            
            timeLeft = ConvertJson.ToInt32(timeValue);
        }

        itemId = ConvertJson.ToString(json["itemId"]);

        // itemId used to be a random gibberish string, making it impossible to run a lookup
        // With the lookup version the item needs to be known by the client!
        // If not, this fails.
        m_RewardItem = Game.Instance.Items.GetItem(itemId);

        // Provide some null-safety. If the item is absent, don't render this crap
        if (m_RewardItem != null)
        {   
            Set((float)timeLeft);
        }
    }

    private void Set(float timeLeft)
    {
        if (m_RewardItem.Amount < 0)
        {
            m_RewardItem.Amount = 0;
        }

        m_TimeLeft = timeLeft;
        timeDisplay.text = Utils.FormatTime(m_TimeLeft);

        scaleTween.enabled = false;

        CancelInvoke("UpdateSecretGift");
        InvokeRepeating("UpdateSecretGift", 0.0001f, 1f);
    }

    private void UpdateSecretGift()
    {
        m_TimeLeft -= 1;

        if (m_TimeLeft <= 0f)
        {
            CancelInvoke("UpdateSecretGift");
            scaleTween.enabled = true;

            m_TimeLeft = 0f;
        }
        timeDisplay.text = Utils.FormatTime(m_TimeLeft);
    }
}
