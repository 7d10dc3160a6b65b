using UnityEngine;
using UnityEngine.UI;


public class _Timer : MonoBehaviour
{
    private int hours;
    private int mints;
    private int seconds;
    public Text timerText;
    void OnEnable()
    {
       // Seconds left until midnight. At 22:08:05 this is 6715, giving 1 : 51 : 55.
       int _time = 86400 - (int) System.DateTime.Now.TimeOfDay.TotalSeconds;
       hours = _time / 3600;
       mints = _time / 60 % 60;
       seconds = _time % 60;

       // First tick after 0.1 s, then every second. The method is looked up by name; a tick left
       // from an earlier opening is cancelled first.
       CancelInvoke("UpdateTimer");
       InvokeRepeating("UpdateTimer", 0.1f, 1f);
    }
    private void UpdateTimer()
    {
        if(seconds == 0)
        {
            mints--;
            seconds = 59;
            if(mints == -1)
            {
                mints = 59;
                hours--;
            }
        }
        else
        {
            seconds--;
        }
        
        // At most one field gets a leading zero per tick: seconds below 10 first, otherwise
        // minutes below 10.
        if (seconds < 10)
        {
            timerText.text = hours.ToString() + " : " + mints.ToString() + " : 0" + seconds.ToString();
        }
        else
        {
            if(mints <10)
            {
                timerText.text = hours.ToString() + " : 0" + mints.ToString() + " : " + seconds.ToString();

            }
            else
                timerText.text = hours.ToString() + " : " + mints.ToString() + " : " + seconds.ToString();
        }
    }
}
