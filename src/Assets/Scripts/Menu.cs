using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public Slider diffSlider;
    private float newValue;
    // Start is called before the first frame update
    void Awake()
    {

    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void LoadLevel()
    {
        SceneManager.LoadScene("Level One");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    public void OnValueChanged()
    {
        newValue = diffSlider.value;
        // Saving immediately keeps the difficulty across scene loads and sessions.
        PlayerPrefs.SetFloat("Difficulty", newValue);
        PlayerPrefs.Save();
    }
}
