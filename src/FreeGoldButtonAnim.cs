/*
 * Blinks between two serialized objects. The first starts shown and the second hidden, and every
 * 1.5 seconds of frame time the visible one is swapped.
 */
using UnityEngine;

public class FreeGoldButtonAnim : MonoBehaviour
{
    [SerializeField]
    private GameObject go1;
    [SerializeField]
    private GameObject go2;
    private bool isfirstactive = true;

    private float timer;

    private void Awake()
    {
        go1.SetActive(true);
        go2.SetActive(false);
    }

    private void Update()
    {
        timer += Time.deltaTime;
        if (timer > 1.5f)
        {
            // The timer goes back to zero rather than dropping by 1.5, so any time past 1.5 on a
            // long frame is lost.
            timer = 0;
            if (isfirstactive)
            {
                go1.SetActive(false);
                go2.SetActive(true);
                isfirstactive = false;
            }
            else
            {
                go1.SetActive(true);
                go2.SetActive(false);
                isfirstactive = true;
            }
        }
    }
}
