/*
 * Shows how many pets the unlocked list holds when initialized.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_RentPetManager : MonoBehaviour
{
    public Text unlockedCountText;

    public void Init_UIRentPet()
    {
        unlockedCountText.text = RuntimeDataManager.petData.unlockedPetList.Count.ToString();
    }
}
