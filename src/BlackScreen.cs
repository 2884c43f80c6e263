using UnityEngine;

/// <summary>
/// Shows Screen for the given number of seconds.
/// </summary>
public class BlackScreen : MonoBehaviour
{
    public static BlackScreen Instance;
    public GameObject Screen;
    private float timeLeft;

    private void Awake()
    {
        Instance = this;
    }

    public void Show(float seconds)
    {
        timeLeft = seconds;
        Screen.SetActive(true);
    }

    private void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.unscaledDeltaTime;
            if (timeLeft <= 0)
                Screen.SetActive(false);
        }
    }
}
