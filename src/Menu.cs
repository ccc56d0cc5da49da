/*
 * Runs the start menu. Start writes default values for any missing PlayerPrefs keys. Every frame,
 * Update copies the stored balance and level flags into the UI, shows the selected car with fixed
 * stat bars, and picks a Go or Buy button. The button handlers switch between the main,
 * car-selection and level-selection panels and swap the CamOrbit and SmothFollow camera scripts on
 * this object. Each level handler checks the flag of the level before it and the fuel count,
 * stores the chosen level under "Level", and loads scene 1 through Fader. The handlers and Update
 * share state only through carNum and PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// Indexed by carNum; Update walks indices 0 to 3, so this needs at least four entries.
    /// </summary>
    public GameObject[] cars;
    /// <summary>
    /// Index of the shown car, held in 0..3 by NextCar and PrevCar; Update copies it to the "Cars"
    /// key every frame.
    /// </summary>
    public int carNum;
    public Slider Power;
    public Slider Braking;
    public Slider Steering;
    /// <summary>
    /// Entry i shows the lock overlay for Level(i+1)Lock; Update reads indices 0 to 10, so this
    /// needs eleven entries.
    /// </summary>
    public GameObject[] LevelLock;
    public GameObject Main;
    public GameObject CarSelection;
    public GameObject LevelSelection;
    public GameObject BackBtn;
    public GameObject LoadingObj;
    public GameObject BtnGo;
    public GameObject BtnBuy;
    public GameObject TouchTexture;
    public Text Amounttxt;
    public Text Cartxt;
    /// <summary>
    /// Pose that CarBack copies back onto this object's transform.
    /// </summary>
    public Transform Test;
    // Start is called before the first frame update
    void Start()
    {
        // Each key is written only when missing, so saved progress survives restarts; on a first
        // run every level flag is 1, so each lock overlay shows.
        if(!PlayerPrefs.HasKey("Level1Lock"))
        {
            PlayerPrefs.SetInt("Level1Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level2Lock"))
        {
            PlayerPrefs.SetInt("Level2Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level3Lock"))
        {
            PlayerPrefs.SetInt("Level3Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level4Lock"))
        {
            PlayerPrefs.SetInt("Level4Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level5Lock"))
        {
            PlayerPrefs.SetInt("Level5Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level6Lock"))
        {
            PlayerPrefs.SetInt("Level6Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level7Lock"))
        {
            PlayerPrefs.SetInt("Level7Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level8Lock"))
        {
            PlayerPrefs.SetInt("Level8Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level9Lock"))
        {
            PlayerPrefs.SetInt("Level9Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level10Lock"))
        {
            PlayerPrefs.SetInt("Level10Lock", 1);
        }
        if (!PlayerPrefs.HasKey("Level11Lock"))
        {
            PlayerPrefs.SetInt("Level11Lock", 1);
        }
        // The starting balance of 1000 is below the cheapest price of 3000, so no car can be
        // bought at first.
        if (!PlayerPrefs.HasKey("AmountEarned"))
        {
            PlayerPrefs.SetFloat("AmountEarned", 1000);
        }
        // Purchase flags for cars 1 to 3, where 0 means not owned; car 0 has no flag and always
        // gets the Go button.
        if (!PlayerPrefs.HasKey("Car2P"))
        {
            PlayerPrefs.SetInt("Car2P", 0);
        }
        if (!PlayerPrefs.HasKey("Car3P"))
        {
            PlayerPrefs.SetInt("Car3P", 0);
        }
        if (!PlayerPrefs.HasKey("Car4P"))
        {
            PlayerPrefs.SetInt("Car4P", 0);
        }
        if (!PlayerPrefs.HasKey("Cars"))
        {
            PlayerPrefs.SetInt("Cars", 0);
        }

        // GetInt returns 0 for a missing key, so only an explicit 1 skips straight to level
        // selection.
        if (PlayerPrefs.GetInt("GoToLvl") == 1)
        {
            Go();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Polled every frame, so any change to the stored balance appears on the next frame.
        Amounttxt.text = PlayerPrefs.GetFloat("AmountEarned").ToString();

        // A flag value of 1 shows the lock overlay and any other value hides it; the same rule
        // repeats for all eleven levels.
        if (PlayerPrefs.GetInt("Level1Lock") == 1)
        {
            LevelLock[0].SetActive(true);
        }
        else
        {
            LevelLock[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level2Lock") == 1)
        {
            LevelLock[1].SetActive(true);
        }
        else
        {
            LevelLock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level3Lock") == 1)
        {
            LevelLock[2].SetActive(true);
        }
        else
        {
            LevelLock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level4Lock") == 1)
        {
            LevelLock[3].SetActive(true);
        }
        else
        {
            LevelLock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level5Lock") == 1)
        {
            LevelLock[4].SetActive(true);
        }
        else
        {
            LevelLock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level6Lock") == 1)
        {
            LevelLock[5].SetActive(true);
        }
        else
        {
            LevelLock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level7Lock") == 1)
        {
            LevelLock[6].SetActive(true);
        }
        else
        {
            LevelLock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level8Lock") == 1)
        {
            LevelLock[7].SetActive(true);
        }
        else
        {
            LevelLock[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level9Lock") == 1)
        {
            LevelLock[8].SetActive(true);
        }
        else
        {
            LevelLock[8].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level10Lock") == 1)
        {
            LevelLock[9].SetActive(true);
        }
        else
        {
            LevelLock[9].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level11Lock") == 1)
        {
            LevelLock[10].SetActive(true);
        }
        else
        {
            LevelLock[10].SetActive(false);
        }
      // Turns on only the model at carNum and turns off the other three.
      for(int i=0; i<4; i++)
        {
            if (carNum == i)
            {
                cars[i].SetActive(true);
            }
            else
            {
                cars[i].SetActive(false);
            }
        }
        // The slider values are fixed display figures for each car. The purchase flag decides
        // whether Go or Buy is visible.
        switch (carNum)
        {
            case 0:
                Power.value = .4f;
                Braking.value = .3f;
                Steering.value = .25f;
                BtnGo.SetActive(true);
                BtnBuy.SetActive(false);
                break;
            case 1:
                Power.value = .5f;
                Braking.value = .35f;
                Steering.value = .3f;
                // For an unowned car, Go is hidden and the price text is shown with the Buy
                // button.
                if (PlayerPrefs.GetInt("Car2P")==0)
                {
                    BtnGo.SetActive(false);
                    Cartxt.text = "$3000";
                    BtnBuy.SetActive(true);
                }else
                {
                    BtnGo.SetActive(true);
                    BtnBuy.SetActive(false);
                }
                // When the balance covers the price, the price text is replaced with "Buy". With a
                // balance of 5000, car 1 (3000) shows "Buy" while car 2 shows "$7000".
                if (PlayerPrefs.GetFloat("AmountEarned") >= 3000)
                {
                    Cartxt.text = "Buy";
                }
                break;
            case 2:
                Power.value = .4f;
                Braking.value = .4f;
                Steering.value = .35f;
                if (PlayerPrefs.GetInt("Car3P") == 0)
                {
                    BtnGo.SetActive(false);
                    Cartxt.text = "$7000";
                    BtnBuy.SetActive(true);
                }
                else
                {
                    BtnGo.SetActive(true);
                    BtnBuy.SetActive(false);
                }
                if (PlayerPrefs.GetFloat("AmountEarned") >= 7000)
                {
                    Cartxt.text = "Buy";
                }
                break;
            case 3:
                Power.value = .5f;
                Braking.value = .4f;
                Steering.value = .45f;
                if (PlayerPrefs.GetInt("Car4P") == 0)
                {
                    BtnGo.SetActive(false);
                    Cartxt.text = "$10000";
                    BtnBuy.SetActive(true);
                }
                else
                {
                    BtnGo.SetActive(true);
                    BtnBuy.SetActive(false);
                }
                if (PlayerPrefs.GetFloat("AmountEarned") >= 10000)
                {
                    Cartxt.text = "Buy";
                }
                break;
        }
        // Saved every frame, so the stored choice always matches the car on screen when a level
        // starts.
        PlayerPrefs.SetInt("Cars", carNum);
    }
    /// <summary>
    /// Wraps forward, so from car 3 it goes to car 0.
    /// </summary>
    public void NextCar()
    {
        carNum++;
        if (carNum>3)
        {
            carNum = 0;
        }
    }
    /// <summary>
    /// Wraps backward, so from car 0 it goes to car 3.
    /// </summary>
    public void PrevCar()
    {
        carNum--;
        if (carNum<0)
        {
            carNum = 3;
        }
    }
    public void ExitGame()
    {
        Application.Quit();
    }
    /// <summary>
    /// Shows car selection and enables the orbit camera; CamOrbit must sit on this same GameObject.
    /// </summary>
    public void PlayGame()
    {
        PlayerPrefs.SetInt("VdoAd", 1);
        Main.SetActive(false);
        CarSelection.SetActive(true);
        GetComponent<CamOrbit>().enabled = true;
        BackBtn.SetActive(false);
    }
    /// <summary>
    /// Also called from Start when GoToLvl is 1. It swaps the orbit camera for the follow camera,
    /// so SmothFollow must also be on this object.
    /// </summary>
    public void Go()
    {
        CarSelection.SetActive(false);
        Main.SetActive(false);
        GetComponent<CamOrbit>().enabled = false;
        GetComponent<SmothFollow>().enabled = true;
        LevelSelection.SetActive(true);
        BackBtn.SetActive(true);
        TouchTexture.SetActive(false);
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
    }

    public void Options()
    {

    }
    /// <summary>
    /// Reverses Go: returns to car selection and hands the camera back from SmothFollow to
    /// CamOrbit.
    /// </summary>
    public void Back()
    {
        LevelSelection.SetActive(false);
        CarSelection.SetActive(true);
        GetComponent<SmothFollow>().enabled = false;
        GetComponent<CamOrbit>().enabled = true;
        BackBtn.SetActive(false);
        TouchTexture.SetActive(true);
    }
    /// <summary>
    /// Resets this object to the Test pose after disabling orbiting, because CamOrbit may have
    /// moved it.
    /// </summary>
    public void CarBack()
    {
        Main.SetActive(true);
        CarSelection.SetActive(false);
        GetComponent<CamOrbit>().enabled = false;
        transform.position = Test.position;
        transform.rotation = Test.rotation;
    }
    /// <summary>
    /// Level 1 has no lock check. With zero fuel the call does nothing; otherwise it spends one
    /// unit. Every level loads build index 1, and the "Level" key tells that scene which level was
    /// picked. StartCoroutine returns at the first yield, so the lines after Wait run in the same
    /// frame.
    /// </summary>
    public void Level1()
    {
        Debug.Log("Level 1");
        if (FuelScript.Fuel > 0)
        {
            FuelScript.Fuel--;
            StartCoroutine(Wait());
            PlayerPrefs.SetInt("Level", 1);
            Fader.Instance.FadeIn(1).LoadLevel(1);
            StartCoroutine(Load());
        }
    }
    /// <summary>
    /// Level N starts only when the flag of level N-1 is 0, as well as fuel being above zero; the
    /// remaining handlers repeat this pattern.
    /// </summary>
    public void Level2()
    {
        if (PlayerPrefs.GetInt("Level1Lock") == 0)
        {
            if (FuelScript.Fuel > 0)
            {
                FuelScript.Fuel--;
                StartCoroutine(Wait());
                PlayerPrefs.SetInt("Level", 2);
                Fader.Instance.FadeIn(1).LoadLevel(1);
                StartCoroutine(Load());
            }
        }
    }
    public void Level3()
    {
        if (PlayerPrefs.GetInt("Level2Lock") == 0)
        {
            if (FuelScript.Fuel > 0)
            {
                FuelScript.Fuel--;
                StartCoroutine(Wait());
                PlayerPrefs.SetInt("Level", 3);
                Fader.Instance.FadeIn(1).LoadLevel(1);
                StartCoroutine(Load());
            }
        }
    }
    public void Level4()
    {
        if (PlayerPrefs.GetInt("Level3Lock") == 0)
        {
            if (FuelScript.Fuel > 0)
            {
                FuelScript.Fuel--;
                StartCoroutine(Wait());
                PlayerPrefs.SetInt("Level", 4);
                Fader.Instance.FadeIn(1).LoadLevel(1);
                StartCoroutine(Load());
            } 
        }
    }
    public void Level5()
    {
        if (PlayerPrefs.GetInt("Level4Lock") == 0)
        {
            if (FuelScript.Fuel > 0)
            {
                FuelScript.Fuel--;
                StartCoroutine(Wait());
                PlayerPrefs.SetInt("Level", 5);
                Fader.Instance.FadeIn(1).LoadLevel(1);
                StartCoroutine(Load());
            } 
        }
    }
    public void Level6()
    {
        if (PlayerPrefs.GetInt("Level5Lock") == 0)
        {
            if (FuelScript.Fuel > 0)
            {
                FuelScript.Fuel--;
                StartCoroutine(Wait());
                PlayerPrefs.SetInt("Level", 6);
                Fader.Instance.FadeIn(1).LoadLevel(1);
                StartCoroutine(Load());
            } 
        }
    }
    public void Level7()
    {
        if (PlayerPrefs.GetInt("Level6Lock") == 0)
        {
            if (FuelScript.Fuel > 0)
            {
                FuelScript.Fuel--;
                StartCoroutine(Wait());
                PlayerPrefs.SetInt("Level", 7);
                Fader.Instance.FadeIn(1).LoadLevel(1);
                StartCoroutine(Load());
            } 
        }
    }
    public void Level8()
    {
        if (PlayerPrefs.GetInt("Level7Lock") == 0)
        {
            if (FuelScript.Fuel > 0)
            {
                FuelScript.Fuel--;
                StartCoroutine(Wait());
                PlayerPrefs.SetInt("Level", 8);
                Fader.Instance.FadeIn(1).LoadLevel(1);
                StartCoroutine(Load());
            } 
        }
    }
    /// <summary>
    /// Sets the ownership flag for the shown car when the balance is at least its price: 3000, 7000
    /// or 10000 for cars 1, 2 and 3. The balance is only read here. Car 0 has no case.
    /// </summary>
    public void UseCar()
    {
        switch (carNum)
        {
            case 1:
                if (PlayerPrefs.GetFloat("AmountEarned") >= 3000)
                {
                    PlayerPrefs.SetInt("Car2P", 1);
                }
                break;
            case 2:
                if (PlayerPrefs.GetFloat("AmountEarned") >= 7000)
                {
                    PlayerPrefs.SetInt("Car3P", 1);
                }
                break;
            case 3:
                if (PlayerPrefs.GetFloat("AmountEarned") >= 10000)
                {
                    PlayerPrefs.SetInt("Car4P", 1);
                }
                break;
        }
    }
    /// <summary>
    /// Waits two seconds and then ends, with nothing after the yield.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(2);
    }
    /// <summary>
    /// Shows the loading overlay and starts the handheld activity spinner; the zero-second wait
    /// yields once, resuming next frame.
    /// </summary>
    IEnumerator Load()
    {
        LoadingObj.SetActive(true);
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
        Handheld.StartActivityIndicator();
        yield return new WaitForSeconds(0);
    }
}
