/*
 * Drives trigger-based events for the on-foot player. A trigger tagged 1 to 5 hides this object
 * and hands the camera and input to vehicle[tag - 1], saving that number in PlayerPrefs under Car.
 * PickTiger opens the dealer dialog, Gate starts an Animator, and Food turns the free-look camera
 * to the princess's food. The two OK buttons alternate the princess and dealer dialogs, counting
 * presses in pcount and dcount, and the second princess press reveals the jaguar and completes the
 * level.
 */
using System;
using UnityEngine;
using EVP;
using CnControls;
using UnityStandardAssets.Cameras;
using UnityEngine.UI;

public class PickCarAndHorseScript : MonoBehaviour
{

    public GameObject CarCam;
    public GameObject [] vehicle;
    public GameObject CarBtns;
    public GameObject Joystick;

    public GameObject PrincessDialog;
    public GameObject DealerDialog;
    public Text Ptext;
    public Text Dtext;
    /// <summary>
    /// Counts presses of PrincessOkBtn and DealerOkBtn; both are reset to zero in Start, and the
    /// dialog branches depend on their exact values.
    /// </summary>
    int pcount;
    int dcount;

    public GameObject Jaguar;
    public GameObject JaguarCage;

    public GameObject princessFood;
    public GameObject FoodPlate;
    /// <summary>
    /// Read once in Start from PlayerPrefs CurrentLevel, which gives 0 if the key is unset; only
    /// the value 3 changes behaviour, hiding Jaguar when a car is taken.
    /// </summary>
    int currentLevel;
    // Start is called before the first frame update
    void Start()
    {
        pcount = 0;
        dcount = 0;
        currentLevel = PlayerPrefs.GetInt("CurrentLevel");
    }

    void OnTriggerEnter(Collider other)
    {

        // Tags 1 to 5 map to vehicle indices 0 to 4 and are saved as Car values 1 to 5, so vehicle
        // needs at least five entries; the five blocks differ only in that index and number.
        // Example: tag 3 drives vehicle[2] and stores Car = 3.
        if (other.gameObject.tag.Equals("1"))
        {
            other.gameObject.SetActive(false);
            // Deactivating this object ends on-foot play, and its colliders stop raising triggers
            // until it is reactivated; the rest of this call still runs.
            gameObject.SetActive(false);
            CarCam.SetActive(true);
            CarCam.GetComponent<VehicleCameraController>().target = vehicle[0].transform;
            CarBtns.SetActive(true);
            // Turns on child 7 of the chosen vehicle, which relies on that vehicle's child order
            // and needs at least eight children.
            vehicle[0].transform.GetChild(7).gameObject.SetActive(true);
            vehicle[0].GetComponent<VehicleController>().enabled =true;
            // A kinematic Rigidbody is not moved by forces, so clearing the flag lets the newly
            // enabled VehicleController drive it.
            vehicle[0].GetComponent<Rigidbody>().isKinematic=false;
            // The first VehicleStandardInput found in the scene is pointed at this vehicle so the
            // car controls steer it.
            FindObjectOfType<VehicleStandardInput>().target = vehicle[0].GetComponent<VehicleController>(); 
            Joystick.SetActive(false);
            // The axis values and stick position live in static fields on SimpleJoystick, so they
            // are zeroed and the stick is put back at its start position to leave no stale input
            // from the last touch.
            SimpleJoystick.HorizintalAxis.Value = 0;
            SimpleJoystick.VerticalAxis.Value = 0;
            SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
            PlayerPrefs.SetInt("Car",1);
            if (currentLevel == 3)
            {
                Jaguar.SetActive(false);
            }
        }
        if (other.gameObject.tag.Equals("2"))
        {
            other.gameObject.SetActive(false);
            gameObject.SetActive(false);
            CarCam.SetActive(true);
            CarBtns.SetActive(true);
            vehicle[1].transform.GetChild(7).gameObject.SetActive(true);
            CarCam.GetComponent<VehicleCameraController>().target = vehicle[1].transform;
            vehicle[1].GetComponent<VehicleController>().enabled =true;
            vehicle[1].GetComponent<Rigidbody>().isKinematic=false;
            FindObjectOfType<VehicleStandardInput>().target = vehicle[1].GetComponent<VehicleController>(); 
            Joystick.SetActive(false);
            SimpleJoystick.HorizintalAxis.Value = 0;
            SimpleJoystick.VerticalAxis.Value = 0;
            SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
            PlayerPrefs.SetInt("Car",2);
            if (currentLevel == 3)
            {
                Jaguar.SetActive(false);
            }
        }
        if (other.gameObject.tag.Equals("3"))
        {
            other.gameObject.SetActive(false);
            gameObject.SetActive(false);
            CarCam.SetActive(true);
            CarBtns.SetActive(true);
            vehicle[2].transform.GetChild(7).gameObject.SetActive(true);
            CarCam.GetComponent<VehicleCameraController>().target = vehicle[2].transform;
            vehicle[2].GetComponent<VehicleController>().enabled =true;
            vehicle[2].GetComponent<Rigidbody>().isKinematic=false;
            FindObjectOfType<VehicleStandardInput>().target = vehicle[2].GetComponent<VehicleController>();
            Joystick.SetActive(false);
            SimpleJoystick.HorizintalAxis.Value = 0;
            SimpleJoystick.VerticalAxis.Value = 0;
            SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
            PlayerPrefs.SetInt("Car",3);
            if (currentLevel == 3)
            {
                Jaguar.SetActive(false);
            }
        }
         if (other.gameObject.tag.Equals("4"))
        {
            other.gameObject.SetActive(false);
            gameObject.SetActive(false);
            CarCam.SetActive(true);
            CarBtns.SetActive(true);
            vehicle[3].transform.GetChild(7).gameObject.SetActive(true);
            CarCam.GetComponent<VehicleCameraController>().target = vehicle[3].transform;
            vehicle[3].GetComponent<VehicleController>().enabled =true;
            vehicle[3].GetComponent<Rigidbody>().isKinematic=false;
            FindObjectOfType<VehicleStandardInput>().target = vehicle[3].GetComponent<VehicleController>();
            Joystick.SetActive(false);
            SimpleJoystick.HorizintalAxis.Value = 0;
            SimpleJoystick.VerticalAxis.Value = 0;
            SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
            PlayerPrefs.SetInt("Car",4);
            if (currentLevel == 3)
            {
                Jaguar.SetActive(false);
            }
        }
         if (other.gameObject.tag.Equals("5"))
        {
            other.gameObject.SetActive(false);
            gameObject.SetActive(false);
            CarCam.SetActive(true);
            CarBtns.SetActive(true);
            vehicle[4].transform.GetChild(7).gameObject.SetActive(true);
            CarCam.GetComponent<VehicleCameraController>().target = vehicle[4].transform;
            vehicle[4].GetComponent<VehicleController>().enabled =true;
            vehicle[4].GetComponent<Rigidbody>().isKinematic=false;
            FindObjectOfType<VehicleStandardInput>().target = vehicle[4].GetComponent<VehicleController>();
            Joystick.SetActive(false);
            SimpleJoystick.HorizintalAxis.Value = 0;
            SimpleJoystick.VerticalAxis.Value = 0;
            SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
            PlayerPrefs.SetInt("Car",5);
            if (currentLevel == 3)
            {
                Jaguar.SetActive(false);
            }
        }

        if (other.gameObject.tag.Equals("Gate"))
        {
            other.gameObject.GetComponent<Animator>().enabled = true;
        }

        if (other.gameObject.tag.Equals("PickTiger"))
        {
            other.gameObject.SetActive(false);
            Joystick.SetActive(false);
            SimpleJoystick.HorizintalAxis.Value = 0;
            SimpleJoystick.VerticalAxis.Value = 0;
            SimpleJoystick._stickTransform.anchoredPosition = SimpleJoystick._initialStickPosition;
            DealerDialog.SetActive(true);
        }

        if (other.gameObject.tag.Equals("Food"))
        {
            other.gameObject.SetActive(false);
            // Picking up food hides this object and retargets the FreeLookCam on PlayerHandler's
            // MainCam at the princess's food.
            gameObject.SetActive(false);
            princessFood.SetActive(true);
            FoodPlate.SetActive(true);
            FindObjectOfType<PlayerHandler>().MainCam.GetComponent<FreeLookCam>().SetTarget(princessFood.transform);
        }
    }

    /// <summary>
    /// Trace from PickTiger: DealerOk (dcount 1) sets Dtext and shows the princess. PrincessOk
    /// (pcount 1) sets Ptext and shows the dealer with its new text. DealerOk shows the princess
    /// with hers, and PrincessOk (pcount 2) ends the level.
    /// </summary>
    public void PrincessOkBtn()
    {
        pcount++;
        PrincessDialog.SetActive(false);
        DealerDialog.SetActive(true);
        if (pcount==1)
        {
            // Ptext is changed just after the princess dialog is hidden, so the new line appears
            // the next time DealerOkBtn shows it.
            Ptext.text = "i like jaguar one. give me one.";
        }
        if (pcount == 2)
        {
            // Hides the dealer dialog that was shown earlier in this same press, so neither dialog
            // stays open when the jaguar is revealed and the level completes.
            DealerDialog.SetActive(false);
            Jaguar.SetActive(true);
            JaguarCage.SetActive(false);
            FindObjectOfType<GameplayScript>().HideGameButtons();
            FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
        }
    }

    public void DealerOkBtn ()
    {
        dcount++;
        PrincessDialog.SetActive(true);
        DealerDialog.SetActive(false);
        if (dcount == 1)
        {
            Dtext.text = "Sure! what kind of breed do you like to have?";
        }
    }
}
