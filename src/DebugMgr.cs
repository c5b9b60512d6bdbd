/*
 * Runs an in-game editor for the level's text labels and the global font settings, drawn with
 * Unity's immediate-mode GUI. The instance getter returns the scene's DebugMgr, or creates one
 * from a prefab if the scene has none. Start puts the current level's saved layouts on screen
 * through IWFontConfig.addOne. OnGUI draws up to three windows, each shown while its flag is set.
 * Opening a window raises DebugDraw's screening object, and closing it lowers the screening again.
 * The text window edits DebugDraw.Current through properties that write both the label and its
 * IWTextLayout. Saving goes through IWFontConfig.SaveDataObject.
 */
using UnityEngine;

/// <summary>
/// DebugMgr 
/// </summary>
public class DebugMgr : MonoBehaviour {
	

	/// <summary>
	/// Cached by the instance getter after its first successful lookup.
	/// </summary>
	static DebugMgr mInstance ;
	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>The instance.</value>
	public static DebugMgr instance{
		get{
			// The instance is resolved lazily: first from the scene, then from a prefab loaded
			// from an Assets path. The DebugMgr on the new clone becomes the instance.
			if(mInstance == null){
				mInstance = FindObjectOfType(typeof(DebugMgr)) as DebugMgr ;
				if(mInstance == null){
					GameObject go = Resources.LoadAssetAtPath<GameObject>("Assets/Extensions/InsertWorld/Gui/DebugPrefab.prefab") ;
					GameObject g = GameObject.Instantiate(go) as GameObject ;
					mInstance = g.GetComponent<DebugMgr>() ;
				}
			}
			return mInstance ;
		}
	}

	public GUISkin mGUISkin ;
	public Texture2D colorCircle ;

	/// <summary>
	/// Shows the text config.
	/// </summary>
	public void ShowTextConfig()
	{ 
		// DebugDraw.OnDoubleClick calls this after it has made its label current. OnGUI draws the
		// text window on the next pass, and the raised screening stops further label clicks until
		// a close.
		m_istextWindows = true;
		DebugDraw.setCanTouchClick(false);
	}

	#region writeinMethod

	/// <summary>
	/// OnGUI draws a window only while its flag is true; these flags are the only record of which
	/// windows are open.
	/// </summary>
	protected bool m_isfontWindows ,m_isColorWindows , m_istextWindows ;
	/// <summary>
	/// Used both as the colour window's GUI id and as its mode. ColorWindows receives it back as
	/// its id argument: 2000 edits the font colour and 2001 edits the shadow colour.
	/// </summary>
	protected int select_color_id = 2000 ;

	/// <summary>
	/// GUI.Window returns the dragged rect, and OnGUI stores it back here each pass, so a moved
	/// window stays where it was left.
	/// </summary>
	public Rect fontWindowsRect = new Rect(10, 110, 300, 400) ;
	
	protected Rect colorWindowsRect= new Rect(310, 110, 300, 400);
	
	public Rect textWindowsRect= new Rect(650, 110, 300, 400);
	
	void Start () {
		// The loaded level's saved labels, put on screen beside this editor.
		foreach(IWTextLayout layout in IWFontConfig.Singleton.CurrentLevelLayout.levelTexts){
			IWFontConfig.Singleton.addOne(layout);
		}
	}
	
	/// <summary>
	/// Draws the open windows. Nothing else opens the font window, so its button does (raising the screening as the
	/// text window does); the colour window opens from the font window.
	/// </summary>
	void OnGUI () {
		GUI.skin = mGUISkin;
		if(!m_isfontWindows && GUI.Button(new Rect(10,10,100,40),"字体设置")){
			m_isfontWindows = true;
			DebugDraw.setCanTouchClick(false);
		}
		if(m_isfontWindows) fontWindowsRect = GUI.Window(1, fontWindowsRect, FontWindows, "字体设置");
		if(m_isColorWindows) colorWindowsRect = GUI.Window(select_color_id, colorWindowsRect, ColorWindows, "颜色");
		if(m_istextWindows) textWindowsRect = GUI.Window(2, textWindowsRect, TextWindows, "文本设置");
	}

	void Update () {
		// C closes only the text window, lowers the screening and hides every label's selection
		// line. DebugDraw.Current is left as it was.
		if(Input.GetKeyDown(KeyCode.C)){
			m_istextWindows = false ;
			DebugDraw.setCanTouchClick(true);
			DebugDraw.setClearLine();
		}

		if(Input.GetKeyDown(KeyCode.N)){
			addTextLayout();
		}
	}

   /// <summary>
   /// 字体设置窗口
   /// </summary>
   /// <param name="id">Identifier.</param>
	void FontWindows (int id) {
		// Closing the font window also closes the colour window, since that window is opened only
		// from here.
		if(GUI.Button(new Rect(240,0,60,30),"关闭")){
			m_isColorWindows = false ;
			m_isfontWindows = false ;
			DebugDraw.setCanTouchClick(true);
		}

		// The label column and the field column both step down 40 before each row, so the rows sit
		// at y 40, 80, 120 and 160 and line up side by side.
		Rect r = new Rect(0,0, 80 ,40);
		r.y +=40; 
		GUI.Label(r,"字体大小"); 
		r.y +=40; 
		GUI.Label(r,"字体列宽"); 		
		r.y +=40; 
		GUI.Label(r,"字体行宽"); 		
		r.y +=40; 
		GUI.Label(r,"字体风格"); 		
		
		Rect rf = new Rect(100,0, 80 ,40);
		rf.y +=40;
		// Each pass writes the parsed field value straight back. A field that won't parse, such as
		// an empty one, sets the size to 0 at once.
		IWFontConfig.Singleton.APPFont.Font_Size = TextInt(rf, IWFontConfig.Singleton.APPFont.Font_Size );	
		rf.y +=40;
		IWFontConfig.Singleton.APPFont.Font_SpacingX = TextInt(rf, IWFontConfig.Singleton.APPFont.Font_SpacingX );	
		rf.y +=40;
		IWFontConfig.Singleton.APPFont.Font_SpacingY = TextInt(rf, IWFontConfig.Singleton.APPFont.Font_SpacingY );	
		
		rf.width-=15;
		rf.y +=40;
		if(GUI.Button(rf,"正常")){} rf.x +=65; 
		if(GUI.Button(rf,"粗体")){} rf.x +=65; 
		if(GUI.Button(rf,"斜体")){} rf.x +=65; 
		
		GUI.Label(new Rect(0,200,80,40),"字体颜色"); 
		GUI.Label(new Rect(0,240,80,40),"阴影颜色"); 
		
		// Each button opens the colour window for its own colour when the window is closed. If the
		// window is open, either button closes it, whichever colour it was showing.
		if(GUI.Button(new Rect(220,200,80,40),"选择颜色")){
			if(!m_isColorWindows){
				m_isColorWindows = true ;
				select_color_id = 2000 ;
			}else{
				m_isColorWindows = false ;
			}
		}else if(GUI.Button(new Rect(220,240,80,40),"选择颜色")){
			if(!m_isColorWindows){
				select_color_id = 2001 ;
				m_isColorWindows = true ;
			}else{
				m_isColorWindows = false ;
			}
		}

		// Starts at 240 and steps 40, giving rows at 280 and 320 that match the r2 fields at x
		// 100.
		Rect r1 = new Rect(0,240,80,40);
		r1.y +=40; 
		GUI.Label(r1,"阴影偏X"); 
		r1.y +=40; 
		GUI.Label(r1,"阴影偏Y"); 
		
		Rect r2 = new Rect(100,240, 80 ,40);
		r2.y +=40; 
		IWFontConfig.Singleton.APPFont.Font_Effx = TextInt(r2,IWFontConfig.Singleton.APPFont.Font_Effx);	
		r2.y +=40;
		IWFontConfig.Singleton.APPFont.Font_Effy = TextInt(r2,IWFontConfig.Singleton.APPFont.Font_Effy);	
		

		// Save 
		if(GUI.Button(new Rect(220,360,80,40),"应用数据")){
			m_isColorWindows = false ;
			m_isfontWindows =false ;
			DebugDraw.setCanTouchClick(true);
			IWFontConfig.Singleton.SaveDataObject();
		}
		
		if(GUI.Button(new Rect(140,360,80,40),"重置布局") ) {
            // Walks every registered label from the end, drops entries whose label was destroyed,
            // and applies setLabelGlobal to the rest.
            DebugDraw.RefreshLabel(IWFontConfig.Singleton.setLabelGlobal);
        }


		
	}

 	/// <summary>
    /// ColorWindows 
    /// </summary>
    /// <param name="id">Identifier.</param>
	void ColorWindows(int id){
		// The id is the window id, so select_color_id decides which colour the RGB circle edits.
		if(id == 2000){
			IWFontConfig.Singleton.APPFont.Font_Color  = GUIControls.RGBCircle(IWFontConfig.Singleton.APPFont.Font_Color , "字体颜色", colorCircle) ;
		}
		
		if(id == 2001){
			IWFontConfig.Singleton.APPFont.Font_EffectColor = GUIControls.RGBCircle(IWFontConfig.Singleton.APPFont.Font_EffectColor , "阴影颜色", colorCircle) ;
		}
	}

 

   /// <summary>
   /// TextWindows 
   /// </summary>
   /// <param name="id">Identifier.</param>
	void TextWindows(int id){
		if(GUI.Button(new Rect(240,0,60,30),"关闭")){
			m_istextWindows = false ;
			DebugDraw.setCanTouchClick(true);
		}
		
		// Current stays null until a label is clicked; until then the window shows only its close
		// button and can still be dragged.
		if(DebugDraw.Current != null){
			DebugDraw item = DebugDraw.Current; 
			// Label width 
			Rect r = new Rect(0,40, 60 ,30);
			GUI.Label(r,"width"); 
			r.x +=r.width;
			r.width = 180 ;
			// The scrollbar has a thumb size of 1 and a range of 50 to 900. Its float result is
			// truncated to int, and the Width setter writes both the label and its layout on every
			// pass.
			item.Width = (int)GUI.HorizontalScrollbar(r,item.Width,1,50,900);
			r.x +=r.width; r.width = 60 ;
			GUI.Label(r,""+item.Width); r.x +=r.width;
			// Label height 
			Rect hh = new Rect(0,70, 60 ,30);
			GUI.Label(hh,"height"); 
			hh.x +=hh.width; hh.width = 180 ;
			item.Height = (int)GUI.HorizontalScrollbar(hh,item.Height,1,50,900);
			hh.x +=hh.width ; hh.width = 60 ;
			GUI.Label(hh,""+item.Height); hh.x +=hh.width;

			// Label Px
			Rect Px = new Rect(0,100, 60 ,30);
			GUI.Label(Px,"Px"); 
			Px.x +=Px.width; Px.width = 180 ;
			// Position runs from -900 to 900, so a label can be moved to either side of its
			// parent.
			item.Px = (int)GUI.HorizontalScrollbar(Px,item.Px,1,-900,900);
			Px.x +=Px.width ; Px.width = 60 ;
			GUI.Label(Px,""+item.Px); Px.x +=Px.width;
			// Label Py
			Rect Py = new Rect(0,130, 60 ,30);
			GUI.Label(Py,"Py"); 
			Py.x +=Py.width; Py.width = 180 ;
			item.Py = (int)GUI.HorizontalScrollbar(Py,item.Py,1,-900,900);
			Py.x +=Py.width; Py.width = 60 ;
			GUI.Label(Py,""+item.Py); Py.x +=Py.width;

			Rect rt = new Rect(0,160, 60 ,30);
			GUI.Label(rt,"key"); 
			rt.x +=rt.width; rt.width = 180 ;
			// The KEY setter re-localizes the text and updates the layout key, so each keystroke
			// changes what the label shows.
			item.KEY =GUI.TextField(rt,item.KEY) ;

			// Pivot
			float y = 210 ;
			float x = 80 ;
			float size = 40 ;
			float space = 50 ;
			int p = getIntFromPivot(item.Pivot);
			for(int i = 0 ; i<3 ;i++){
				for(int j =0;j<3;j++){
					// Cells are coded as column*10 + row. For example, i=2 and j=0 gives 20, the
					// right column and top row, which is TopRight. The cell matching the current
					// pivot shows "X".
					int k = i*10+j;
					if(GUI.Button(new Rect(x+i*space, y+j*space,size,size),
                        p==k?"X":string.Empty)){
						item.Pivot = getPivotFromInt(k);
					}
				}
			}


			if(GUI.Button(new Rect(0,360,80,40),"删除数据")){
				// Removes the layout from the level list and destroys the label, then saves so the
				// deletion is persisted.
				DebugDraw.Current.removeMyself() ;
				IWFontConfig.Singleton.SaveDataObject();
				m_istextWindows = false ;
				DebugDraw.setCanTouchClick(true);
			}
			
			if(GUI.Button(new Rect(220,360,80,40),"保存数据")){
				IWFontConfig.Singleton.SaveDataObject();
			}
		
		}
		// Called after the controls so that buttons and fields get their clicks first; any other
		// drag moves the window.
		GUI.DragWindow();
	}

	/// <summary>
	/// 中转方法
	/// </summary>
	/// <returns>The int from pivot.</returns>
	/// <param name="p">P.</param>
	int getIntFromPivot(UIWidget.Pivot p){
		if(p == UIWidget.Pivot.TopLeft){return 0;}
		if(p == UIWidget.Pivot.Left){return 1;}
		if(p == UIWidget.Pivot.BottomLeft){return 2;}
		if(p == UIWidget.Pivot.Top){return 10;}
		if(p == UIWidget.Pivot.Center){return 11;}
		if(p == UIWidget.Pivot.Bottom){return 12;}
		if(p == UIWidget.Pivot.TopRight){return 20;}
		if(p == UIWidget.Pivot.Right){return 21;}
		if(p == UIWidget.Pivot.BottomRight){return 22;}
		// Any pivot not listed falls back to 11, the centre cell.
		return 11;
	}

   /// <summary>
   /// Gets the pivot from int.
   /// </summary>
   /// <returns>The pivot from int.</returns>
   /// <param name="p">P.</param>
	UIWidget.Pivot getPivotFromInt(int p){
		if(p == 0){return UIWidget.Pivot.TopLeft;}
		if(p == 1){return UIWidget.Pivot.Left;}
		if(p == 2){return UIWidget.Pivot.BottomLeft;}
		if(p == 10){return UIWidget.Pivot.Top;}
		if(p == 11){return UIWidget.Pivot.Center;}
		if(p == 12){return UIWidget.Pivot.Bottom;}
		if(p == 20){return UIWidget.Pivot.TopRight;}
		if(p == 21){return UIWidget.Pivot.Right;}
		if(p == 22){return UIWidget.Pivot.BottomRight;}
		// Any code outside the nine grid codes falls back to Left.
		return UIWidget.Pivot.Left;
	}

   /// <summary>
   /// 文本textfield.
   /// </summary>
   /// <returns>The int.</returns>
   /// <param name="r">The field rectangle.</param>
   /// <param name="t">The current value.</param>
	int TextInt(Rect r,int t){ 
		// TryParse leaves 0 in value on failure, so "12a" returns 0 while "-5" returns -5.
		int value ;
		string str = GUI.TextField(r,string.Empty+t); 
		int.TryParse(str,out value );
		return value ;
	}

	/// <summary>
	/// Adds the text layout.
	/// </summary>
	public void addTextLayout(){
		// The new layout goes into the level list so that saving keeps it, and addOne puts it on
		// screen. Start only calls addOne, because its layouts are already in the list.
		IWTextLayout layout = newTextLayout () ;
		IWFontConfig.Singleton.CurrentLevelLayout.levelTexts.Add(layout) ;
		IWFontConfig.Singleton.addOne(layout);
	}
   /// <summary>
   /// 返回一个文本布局.
   /// </summary>
   /// <returns>The text layout.</returns>
	IWTextLayout newTextLayout () {
		// The pivot is stored as the enum name, such as "TopLeft", in the same form the DebugDraw
		// Pivot setter writes.
		IWTextLayout layout = new IWTextLayout ();
		layout.key = "c1_story0";
		layout.width = 200;
		layout.height = 200;
		layout.px = -150;
		layout.py = 100;
		layout.pivot = UIWidget.Pivot.TopLeft.ToString();
		return layout;
	}

	#endregion
	
}
