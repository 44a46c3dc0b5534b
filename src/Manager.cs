using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One per scene: loads scenes and hides the ads button and the coin HUD that the scene wires.
/// </summary>
public class Manager : MonoBehaviour
{
    public static Manager Instance;
    public GameObject buttonADS;
    public GameObject HUDCoin;
    // A scene prepared by LoadSceneBefore loads once this is set.
    public bool AcceptLoadScene;

    private int sceneBefore = -1;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (sceneBefore >= 0 && AcceptLoadScene)
        {
            SceneManager.LoadScene(sceneBefore);
            sceneBefore = -1;
        }
    }

    public void LoadLevels(int level)
    {
        SceneManager.LoadScene(level);
    }

    public void LoadSceneBefore(int level)
    {
        AcceptLoadScene = false;
        sceneBefore = level;
    }

    public void HideButtonADS()
    {
        buttonADS.SetActive(false);
    }

    public void HideHUDCoin()
    {
        HUDCoin.SetActive(false);
    }
}
