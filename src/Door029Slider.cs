/*
 * Moves this object up and down forever: 0.6 seconds to local Y 1.8, a beep, 0.6 seconds back to
 * 0.1, another beep, then again. The loop ends only when the object's LeanTween tweens are
 * cancelled, as Door029Wall does.
 */
using UnityEngine;

public class Door029Slider : MonoBehaviour {


    private GameManager gameManager;

    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void MoveSlider() {
        LeanTween.moveLocalY(gameObject, 1.8f, 0.6f).setOnComplete(() => {
            AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
            LeanTween.moveLocalY(gameObject, 0.1f, 0.6f).setOnComplete(() =>
            {
                AudioSource.PlayClipAtPoint(gameManager.sndBeep, Vector3.zero);
                Repeat();
            });
        });
    }

    void Repeat()
    {
        MoveSlider();
    }
}
