using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A course of CourseLength points taken in order from the Points placed in the scene, from a
/// random one on. MainCheckPoint stands at the course's current point.
/// </summary>
public class CheckpointsCars : MonoBehaviour
{
    public static CheckpointsCars I;
    public CheckPoint MainCheckPoint;
    public Transform[] Points;
    public int CourseLength = 4;
    /// <summary>
    /// Units a second the time for a leg is reckoned at.
    /// </summary>
    public float Speed = 10f;
    public event UnityAction Finish;
    private Transform[] course;
    private int current;
    private float timeToNext;
    private bool finishNextFrame;

    private void Awake()
    {
        I = this;
        GetNewCourse();
    }

    private void Update()
    {
        // Raised a frame after the last point, once the mission has read IsFinish.
        if (finishNextFrame)
        {
            finishNextFrame = false;
            if (Finish != null)
                Finish();
        }
    }

    public void GetNewCourse()
    {
        int start = Random.Range(0, Points.Length);
        course = new Transform[CourseLength];
        for (int i = 0; i < CourseLength; i++)
            course[i] = Points[(start + i) % Points.Length];
        current = 0;
        timeToNext = 0;
        finishNextFrame = false;
        MainCheckPoint.Place(course[0].position);
        DeactivateMainCheckPoint();
    }

    public void ActivateMainCheckPoint()
    {
        MainCheckPoint.gameObject.SetActive(true);
        CheckPointArrow.Instance.AddTarget(MainCheckPoint.transform);
    }

    public void DeactivateMainCheckPoint()
    {
        MainCheckPoint.gameObject.SetActive(false);
    }

    public void ReachedActiveMainCheckPoint()
    {
        current++;
        if (IsFinish())
        {
            timeToNext = 0;
            DeactivateMainCheckPoint();
            finishNextFrame = true;
        }
        else
        {
            timeToNext = Vector3.Distance(course[current - 1].position, course[current].position) / Speed;
            MainCheckPoint.Place(course[current].position);
        }
    }

    public float GetTimeToNextCheckPoint()
    {
        return timeToNext;
    }

    public bool IsFinish()
    {
        return current >= course.Length;
    }
}
