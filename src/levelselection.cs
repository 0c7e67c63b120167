/*
 * Draws a paged level-selection menu with Unity's immediate-mode GUI, showing one of four pages
 * according to the boolean page flags. Update copies unlock values from PlayerPrefs into the int
 * fields each frame. OnGUI reads those values to decide whether a level frame becomes a clickable
 * button or shows the lock texture. Arrow buttons change pages by clearing one flag and setting
 * another, and a level button starts the Load coroutine, then loads a scene by build index. Start
 * turns on the first page.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// The levelselection0 to levelselection3 flags pick which page
/// OnGUI draws.
/// </summary>
[System.Serializable]
public class levelselection : MonoBehaviour
{
	/// <summary>
	/// Update overwrites these ints every frame, so values set in the Inspector do not persist.
	/// Each LevelNChk reads key "Level(N-1)", so Level3Chk reads "Level2". A value of 1 makes that
	/// level's button active, and 0 shows the lock.
	/// </summary>
	public int leveltwo;
	public int Level2Chk;
	public int Level3Chk;
	public int Level4Chk;
	public int Level5Chk;
	public Texture levelbg;
	public Texture LockTex;
	public Texture frame;
	public Texture frame1;
	public Texture frame2;
	public bool levelselection0;
	public bool levelselection1;
	public bool levelselection2;
	public bool levelselection3;
	
	/// <summary>
	/// Screen size is read once, when the component instance is created, and each Rect in OnGUI
	/// scales it by fractions. On a 1920x1080 screen the lock rect is x 729.6, y 432, w 480, h 378.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;
	
	public GUISkin mySkin;
	
	
	void Start()
	{
	levelselection0 = true;
    }

    void Update()
    
    {
    	// PlayerPrefs.GetInt returns 0 for a missing key, so on first run every level button is
    	// locked and every page frame is drawn.
    	leveltwo=PlayerPrefs.GetInt("leveltwo");
    	Level2Chk=PlayerPrefs.GetInt("Level1");
		Level3Chk=PlayerPrefs.GetInt("Level2");
		Level4Chk=PlayerPrefs.GetInt("Level3");
		Level5Chk=PlayerPrefs.GetInt("Level4");
	}
    void OnGUI()
    {
    	GUI.skin = mySkin;
    	// OnGUI checks the page blocks in sequence in one pass. A flag set by an earlier block,
    	// such as page0's arrow setting levelselection1, makes the later block draw in that same
    	// pass.
    	if(levelselection0==true)
    	{
    	GUI.DrawTexture(new Rect(0, 0, SW, SH), levelbg);
    	// This level button has no unlock check and always loads build index 3.
    	if (GUI.Button(new Rect(SW*0.125f, SH*0.305f, SW*0.754f, SH*0.562f), "",mySkin.customStyles[1]))
        {
            // The coroutine runs synchronously up to its first yield, so the indicator has started
            // before LoadLevel is called.
            StartCoroutine(Load());
              Application.LoadLevel(3); 
        }
        if (GUI.Button(new Rect(SW*0.9f, SH*0.578f, SW*0.08f, SH*0.13f), "",mySkin.customStyles[6]))
        {
        	levelselection1 = true;
        	levelselection0 = false;
        }
        }
         if(levelselection3==true  )
        {
        
        	GUI.DrawTexture(new Rect(0, 0, SW, SH), levelbg);
        	
        	// This value is read from PlayerPrefs during each OnGUI call rather than cached by
        	// Update. While it is nonzero, only the background and this page's buttons are drawn.
        	int dark4= PlayerPrefs.GetInt("levelfour");
        	if(dark4==0)
        	{
        		GUI.DrawTexture(new Rect(SW *0.125f, SH*0.305f, SW*0.754f, SH*0.562f), frame2);
        		if(Level4Chk==1)
        			
                    	if (GUI.Button(new Rect(SW*0.125f, SH*0.305f, SW*0.754f, SH*0.562f), "",mySkin.customStyles[4]))
                        {
                            StartCoroutine(Load());
                       		Application.LoadLevel(6); 
                        }
                   
                    if(Level4Chk==0)
                    GUI.DrawTexture(new Rect(SW*0.38f, SH*0.4f, SW*0.25f, SH*0.35f), LockTex);
        	}
           
        		if (GUI.Button(new Rect(SW*0.03f, SH*0.578f, SW*0.08f, SH*0.13f), "",mySkin.customStyles[7]))
                {
                   
                    levelselection3 = false;
                    levelselection2 = true;
          
                }
                 // Clears this page's flag without setting another.
                 if (GUI.Button(new Rect(SW*0.78f, SH*0.07f, SW*0.2f, SH*0.09f), "",mySkin.customStyles[0]))
                	levelselection3 = false;
               
                if (GUI.Button(new Rect(SW*0.03f, SH*0.578f, SW*0.08f, SH*0.13f), "",mySkin.customStyles[7]))
                {
                   
                	levelselection0 = true;
                    levelselection1 = false;
          
                }
                
        	
        }
        
         // Page two's level frame, button and lock are drawn only while the saved "leveltwo" value is 0 or unset.
         if(levelselection1)
        {
        
        	GUI.DrawTexture(new Rect(0, 0, SW, SH), levelbg);
        	if(leveltwo==0)
        	{
        	GUI.DrawTexture(new Rect(SW *0.125f, SH*0.305f, SW*0.754f, SH*0.562f), frame);
        	
                    	if(Level2Chk==1)
                    	
                        if (GUI.Button(new Rect(SW*0.125f, SH*0.305f, SW*0.754f, SH*0.562f), "",mySkin.customStyles[2]))
                        {
                            StartCoroutine(Load());
                       		Application.LoadLevel(4); 
                        }
                    if(Level2Chk==0)
                    GUI.DrawTexture(new Rect(SW*0.38f, SH*0.4f, SW*0.25f, SH*0.35f), LockTex);
        	}
                    
                    if (GUI.Button(new Rect(SW*0.9f, SH*0.578f, SW*0.08f, SH*0.13f), "",mySkin.customStyles[6]))
                {
                   
                    levelselection2 = true;
                    levelselection1 = false;
          
                }
           
                if (GUI.Button(new Rect(SW*0.03f, SH*0.578f, SW*0.08f, SH*0.13f), "",mySkin.customStyles[7]))
                {
                   
                	levelselection0 = true;
                    levelselection1 = false;
          
                }
               
            
        }
        
        if(levelselection2==true  )
        {
        
        
        
        	GUI.DrawTexture(new Rect(0, 0, SW, SH), levelbg);
        	 // Like the close button on the last page, this clears the flag without turning
        	 // another page on.
        	 if (GUI.Button(new Rect(SW*0.78f, SH*0.07f, SW*0.2f, SH*0.09f), "",mySkin.customStyles[0]))
                	levelselection2 = false;
               
        	int dark3= PlayerPrefs.GetInt("levelthree");
        	// The next and back arrows sit inside this block. When "levelthree" is nonzero, only
        	// the lock texture and the close button appear.
        	if(dark3==0)
        	{
        		GUI.DrawTexture(new Rect(SW *0.125f, SH*0.305f, SW*0.754f, SH*0.562f), frame1);
        		if(Level3Chk==1)
        			
                    	if (GUI.Button(new Rect(SW*0.125f, SH*0.305f, SW*0.754f, SH*0.562f), "",mySkin.customStyles[3]))
                        {
                            StartCoroutine(Load());
                       		Application.LoadLevel(5); 
                        }
                   
                    if(Level3Chk==0)
                    GUI.DrawTexture(new Rect(SW*0.38f, SH*0.4f, SW*0.25f, SH*0.35f), LockTex);
           
        		if (GUI.Button(new Rect(SW*0.9f, SH*0.578f, SW*0.08f, SH*0.13f), "",mySkin.customStyles[6]))
                {
                   
                    levelselection3 = true;
                    levelselection2 = false;
          
                }
                if (GUI.Button(new Rect(SW*0.03f, SH*0.578f, SW*0.08f, SH*0.13f), "",mySkin.customStyles[7]))
                {
                   
                    levelselection2 = false;
                    levelselection1 = true;
          
                }
                
                
        	}
        	else
        	{
        		GUI.DrawTexture(new Rect(SW*0.38f, SH*0.4f, SW*0.25f, SH*0.35f), LockTex);
        	}
        	
        }
    }
      /// <summary>
      /// Shows Android's small inversed activity indicator, then yields once on a zero-second wait
      /// before ending.
      /// </summary>
      IEnumerator Load ()
        {
        	Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
	 		Handheld.StartActivityIndicator(); 
		yield return new WaitForSeconds(0);
		
        }
	
}
