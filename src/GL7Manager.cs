/*
 * Runs the card memory game. Start creates the level data and, after a one-second wait,
 * BeginReallyPlay02 advances the level and asks the dealer to deal that level's count. Once the
 * dealt cards come back, taps are allowed and turned cards fill two slots. A matching pair lights
 * up, while a mismatch blocks taps and turns both back after 0.75 seconds. When every card is
 * matched, the final celebration runs or the cards are sent out, and the next level is dealt once
 * all are below the line.
 */
using UnityEngine;

public class GL7Manager : AntTouchBase<GL7Manager>
{
    public GL07DealCard m_GL07DealCard;

    private GL7GameData mGL7GameData;
    public GL7GameData GameData { get { return mGL7GameData; } }

    protected override void Start()
    {
        base.Start();

        mGL7GameData = new GL7GameData();

        BeginFirstToPlay01();

    }
    /// <summary>
    /// 第一次进入
    /// </summary>
    public void BeginFirstToPlay01()
    {
        StartCoroutine(WaitToDoing(1,BeginReallyPlay02));
    }

    /// <summary>
    /// 真正进入
    /// </summary>
    public void BeginReallyPlay02()
    {
        GameData.SetNextLevel();
        if (!GameData.IsCompleteLevel())
        {
            // Passes 3, 4 or 6 depending on the level.
            m_GL07DealCard.OnDealManyCards(GameData.GetNumOfLevel());
        }
        else
        {
            BeginCompleteGameBefore();
        }
    }


    #region 过程
    bool m_isCanTurn = false;

    GL7Card[] m_AllGameCards;
    public void OnCardShowLaterAndWaitMinutes_03(GL7Card[] Cards)
    {
        m_AllGameCards = Cards;
        foreach (var c in Cards)
        {
            c.SetGamePlay();
        }
        m_isCanTurn = true;
    }

    GL7Card m_alreadyCard, m_SecondCard;
    public bool IsCanTurnTouch()
    {
        // Taps are allowed while at least one slot is empty; with both filled, every further tap
        // is refused until the pair is resolved.
        return m_isCanTurn && (!m_alreadyCard || !m_SecondCard);
    }
    public void TurnOneCard(GL7Card C)
    {
        if (!m_alreadyCard)
        {
            m_alreadyCard = C;
        }
        else if (!m_SecondCard)
        {
            m_SecondCard = C;
        }
    }
    public void TurnOneComplete(GL7Card C)
    {
        // Only the second card's finished flip evaluates the pair; the first card's completion
        // returns here.
        if (m_SecondCard != C) return;

        if (m_alreadyCard && m_SecondCard)
        {
            if (GL7Card.IsEqualNumber(m_alreadyCard, m_SecondCard))
            {
                IWSound.fanpai_zipai_zhengque();
                m_alreadyCard.SetGameCardComplete();
                m_alreadyCard = null;
                m_SecondCard.SetGameCardComplete();
                m_SecondCard = null;

                if (IsAllGameComplete())
                {
                    // One Level Complete
                    if (Debug.isDebugBuild)
                        Debug.Log("Game One Level Complete");
                    // On the last level the celebration runs directly, so no fourth deal is
                    // attempted.
                    if (GameData.IsWillCompleteLevel())
                    {
                        BeginCompleteGameBefore();
                    }
                    else
                    {
                        OnCompleteOneLevelBefore();
                    }
                }
            }
            else
            {
                IWSound.fanpai_zipai_cuowu();
                // Wait 
                m_isCanTurn = false;
                WaitGoToDoing(0.75f, () =>
                {
                    // Passing true sends each card back to RunState once it is face down.
                    m_alreadyCard.SetTurnBackState(true);
                    m_alreadyCard = null;
                    m_SecondCard.SetTurnBackState(true);
                    m_SecondCard = null;
                    m_isCanTurn = true;
                });
            }
        }
    }

    public bool IsAllGameComplete()
    {
        foreach (var c in m_AllGameCards)
            if (!c.IsTurnComplete()) return false; 
        return true;
    }

	public void OnCompleteOneLevelBefore()
    {
        WaitGoToDoing(0.8f,()=>{
            m_GL07DealCard.OnOutCard(m_AllGameCards,this.CheckAllCardHide);
        });
    }
    void CheckAllCardHide()
    {
        foreach (var c in m_AllGameCards)
        {
            // Any card still above y -4.3 stops the check, so the next level starts only on a call
            // made after every card has dropped.
            if (c.Self.position.y > -4.3f) return;
        }
        // This advances the level again and deals its cards.
        BeginReallyPlay02();
    }
    #endregion
    #region Game Lsit Call
    public void BeginCompleteGameBefore()
    {
        // Complete All Game
        if (Debug.isDebugBuild)
            Debug.Log("Game Complete");
        IWGameFullScreenEffect.Holder();
        IWSound.fanpai_qingzhu();
    }
    #endregion


    public override void OnUpdate()
    {
        if (this.IsIWGameRunning())
        {
            base.OnUpdate();
            // The dealer only advances while the game is running.
            m_GL07DealCard.Update(Time.deltaTime);
        }
    }
}
