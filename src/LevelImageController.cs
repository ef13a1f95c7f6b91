/*
 * Shows or hides three level images from completion flags in PlayerPrefs, rechecking each time the
 * object is enabled so flags saved elsewhere show on return.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelImageController : MonoBehaviour
{
    public GameObject level1ImgGo, level2ImgGo, level3ImgGo; 

    void Start()
    {
        // Unity already calls OnEnable before Start, so the first activation checks the flags
        // twice.
        OnEnable();
    }

    void OnEnable() 
    {   
        print(string.Format("@@@@ the value short name is : {0} " ,PlayerPrefs.GetInt(Config.HAS_FINISH_BICYCLE)));
        // Only a stored value of exactly 1 shows the image; an unset key reads as 0 and hides it.
        if (PlayerPrefs.GetInt(Config.HAS_FINISH_BICYCLE) == 1){
            level1ImgGo.GetComponent<Image>().enabled = true;
        }
        else{
            level1ImgGo.GetComponent<Image>().enabled=false;
        }

        if (PlayerPrefs.GetInt(Config.HAS_FINISH_DXC) == 1){
            level2ImgGo.GetComponent<Image>().enabled = true;
        }
        else{
            level2ImgGo.GetComponent<Image>().enabled=false;
        }

        if (PlayerPrefs.GetInt(Config.HAS_FINISH_CK) == 1){
            level3ImgGo.GetComponent<Image>().enabled = true;
        }
        else{
            level3ImgGo.GetComponent<Image>().enabled=false;
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
