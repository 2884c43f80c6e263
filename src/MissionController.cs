using UnityEngine;

/// <summary>
/// Shows the label that tells how a mission ended.
/// </summary>
public class MissionController : MonoBehaviour
{
    public static MissionController Instance;
    public GameObject MissionCompleteLabel;
    public GameObject MissionFailLabel;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowMissionCompleteLabel()
    {
        MissionCompleteLabel.SetActive(true);
    }

    public void ShowMissionFailLabel()
    {
        MissionFailLabel.SetActive(true);
    }
}
