/*
 * Fills in and shows the adventure panel in one of three modes. Init always activates the panel,
 * sets the title and description, and turns the play button on. Start mode hides the home and
 * restart buttons and the stars, and shows the heading. Failed and completed modes show home and
 * restart, hide the heading, and show every star. Stars up to totalStars keep their plain sprite,
 * and the rest use the background sprite. Failed mode also hides the play button.
 */
using UnityEngine;

public class AdventuresPanel : MonoBehaviour {
    
    public UILabel titleLabel;
    public UILabel headingLabel;
    public UILabel descriptionLabel;
    
    public UISprite[] stars;
    public UIButton restartButton;
    public UIButton homeButton;
    public UIButton playButton;
    
    

	void Start () {
	
	}


    public void Init(Constants.AdventuresPanelType type, string title, string heading, string desc, int totalStars)
    {
        gameObject.SetActive(true);
        titleLabel.text = title;
        descriptionLabel.text = desc;
        // Turned back on at every call, because an earlier Failed call may have hidden it while
        // the same panel object is reused.
        playButton.gameObject.SetActive(true);
        
        if(type == Constants.AdventuresPanelType.kAdventuresPanelStart)
        {
            homeButton.gameObject.SetActive(false);
            restartButton.gameObject.SetActive(false);
            headingLabel.gameObject.SetActive(true);
            
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].gameObject.SetActive(false);
            }
            headingLabel.text = heading;
        }
        else
        {
            homeButton.gameObject.SetActive(true);
            restartButton.gameObject.SetActive(true);
            
            // Completed mode leaves play visible. Only the failed panel removes it.
            if(type == Constants.AdventuresPanelType.kAdventuresPanelFailed)
            {
                playButton.gameObject.SetActive(false);
            
            }
            
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].gameObject.SetActive(true);
            }
            headingLabel.gameObject.SetActive (false);
            for (int i = 0; i < stars.Length; i++)
            {
                string spriteName = stars[i].spriteName.Replace("_Background", string.Empty);


                // Stars past totalStars get "_Background" added, e.g. totalStars 1 with three
                // stars gives the last two that suffix. The suffix is taken off first, so calling
                // Init twice on the same sprites starts from the plain names.
                if(i+1 > totalStars)
                {
                    spriteName += "_Background";

                }
                stars[i].spriteName = spriteName;
            }
        }
    }
}
