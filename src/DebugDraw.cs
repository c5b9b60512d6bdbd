using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One editable label. Each setter writes both the live UILabel and its IWTextLayout, so a later
/// save matches what is on screen.
/// </summary>
public class DebugDraw : MonoBehaviour {

	private UISprite mSpriteLine ;
	private UILabel mLabel ;
	private IWTextLayout mTextLayout ;
	private UILocalize mUILocalize ;

    /// <summary>
	/// The layout data.
    /// </summary>
	public IWTextLayout TextLayout { get { return mTextLayout; } set { mTextLayout = value; } }


    /// <summary>
    /// Gets or sets the width.
    /// </summary>
    /// <value>The width.</value>
    public int Width { 
		get { return mLabel.width; } 
		set { mLabel.width = value; mTextLayout.width = value; } 
	}

	/// <summary>
	/// Gets or sets the height.
	/// </summary>
	/// <value>The height.</value>
	public int Height { 
		get { return mLabel.height; } 
		set { mLabel.height = value; mTextLayout.height = value; } 
	}

	/// <summary>
	/// Gets or sets the px.
	/// </summary>
	/// <value>The px.</value>
	public int  Px { 
		// The float position is truncated to int, so fractional offsets are lost on read.
		get { return  (int)mLabel.transform.localPosition.x; } 
		set { 
			Vector3 p = mLabel.transform.localPosition ;
			p.x = value; 
			mLabel.transform.localPosition = p;
			mTextLayout.px = value; 
		} 
	}
	
	/// <summary>
	/// Gets or sets the py.
	/// </summary>
	/// <value>The py.</value>
	public int  Py { 
		get { return  (int)mLabel.transform.localPosition.y; } 
		set { 
			Vector3 p = mLabel.transform.localPosition ;
			p.y = value; 
			mLabel.transform.localPosition = p;
			mTextLayout.py = value; 
		} 
	}

	// KEY
	public string KEY { 
		get { return mUILocalize.key; } 
		set { 
			mUILocalize.key = value;
			// Changing the key also refreshes the displayed text from Localization at once.
			mUILocalize.value = Localization.Get(value); 
			mTextLayout.key = value; 
		} 
	}
	
	// WIDGET Pivot
	public UIWidget.Pivot Pivot { 
		get { return mLabel.pivot; } 
		set { 
			// The layout keeps the pivot as the enum name string, for example "TopLeft".
			mTextLayout.pivot = value.ToString(); 
			mLabel.pivot = value; 
		} 
	}

	void Start () {
		// The first child is expected to be the selection outline sprite. It starts hidden.
		mSpriteLine = transform.GetChild(0).GetComponent<UISprite>();
		setHide();
		// Any label starting clears the shared selection. The shared screening object is looked up
		// only once, by the first label.
		m_Current = null ;
		if(mScreening == null){
			mScreening = transform.parent.Find("Container").gameObject ;
		}
		mLabel = GetComponent<UILabel>();
		mUILocalize = GetComponent<UILocalize>();
		ms_LabelList.Add(mLabel);

	}

    /// <summary>
    /// Labels
    /// </summary>
    static List<UILabel> ms_LabelList = new List<UILabel>();
	/// <summary>
    /// Screening 
	/// </summary>
	static GameObject mScreening = null ;

	/// <summary>
	/// Current 
	/// </summary>
	static DebugDraw m_Current = null;

    static void Loop(List<UILabel> labels, System.Action<UILabel> doing)
    {
        // This walks backwards so RemoveAt on destroyed labels does not skip the next entry.
        int index = labels.Count;
        while (index-- > 0)
        {
            UILabel c = labels[index];
            if (c == null)
                labels.RemoveAt(index);
            else
                doing(c);
        }
    }
    /// <summary>
    /// Refreshes the label.
    /// </summary>
    /// <param name="doing">Doing.</param>
    public static void RefreshLabel(System.Action<UILabel> doing)
    {
        Loop(ms_LabelList, doing);
    }

    void OnClick () {
		// Only one label shows its outline at a time, so the previous one is hidden first.
		if(m_Current != null){
			m_Current.setHide();
		}
		m_Current = this ;
		m_Current.setShow();
        if (Debug.isDebugBuild)
            Debug.Log("NGUI Click Label >= " + name);
	}


	void OnDoubleClick () {
		OnClick();
		DebugMgr.instance.ShowTextConfig();
	}

	/// <summary>
	/// Gets the current.
	/// </summary>
	/// <value>The current.</value>
	public  static DebugDraw Current{get{
			return  m_Current;
		}}
	/// <summary>
	/// Gets the label.
	/// </summary>
	/// <value>The label.</value>
	public UILabel Label {get{ 
			return mLabel ;
	}}

	/// <summary>
	/// Sets the clear line.
	/// </summary>
	public static void  setClearLine(){
		foreach (UILabel item in ms_LabelList) {
			// Destroyed labels are skipped here but not removed. Loop is what prunes them.
			if(item != null){
				item.GetComponent<DebugDraw>().setHide();
			}
		}

	}
	/// <summary>
	/// Sets the can touch click.
	/// </summary>
	/// <param name="canTouch">If set to <c>true</c> canTouch.</param>
	public static void setCanTouchClick( bool canTouch){
		// While the screening container is active it covers the labels and blocks touches. true
		// hides it.
		if(canTouch){
			mScreening.SetActive(false);
		}else{
			mScreening.SetActive(true);
		}
	}
	/// <summary>
	/// Sets the show.
	/// </summary>
	public void setShow(){
		mSpriteLine.gameObject.SetActive(true);
	}
    /// <summary>
    /// Sets the hide 
    /// </summary>
    public void setHide(){
		mSpriteLine.gameObject.SetActive(false);
	}
    /// <summary>
    /// Removes my self.
    /// </summary>
	public void removeMyself(){
		// The layout leaves the current level before the object is destroyed, so a save afterwards
		// no longer contains it.
        var level = IWFontConfig.Singleton.CurrentLevelLayout;
        level.levelTexts.Remove(mTextLayout);
		NGUITools.Destroy(gameObject);
	}
	

}
