/*
 * On release, the kupit button checks whether more than 350 coins are saved. It then shows either
 * the ready mark or the buy prompt, and spends no coins.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShopBuyButton : MonoBehaviour
{
    public GameObject BuyPrompt;
    public GameObject ReadyToBuyMark;
    private void OnMouseUpAsButton()
    {
        switch (gameObject.name)
        {
            case "kupit":
                // The test is strict, so exactly 350 coins still shows the prompt.
                if (PlayerPrefs.GetInt("Coin") > 350)
                {
                    BuyPrompt.SetActive(false);
                    ReadyToBuyMark.SetActive(true);
                }
                else
                {
                    BuyPrompt.SetActive(true);
                    ReadyToBuyMark.SetActive(false);
                }
                break;
        }
    }
}
