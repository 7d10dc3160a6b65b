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
       // Truncates to whole minutes. At 14:25:40 this is 865, giving hours 14 and mints 25, so the
       // display starts near 10 : 35.
       int _time = (int) System.DateTime.Now.TimeOfDay.TotalMinutes ; // this return total minute of a day
       hours = _time / 60;
       mints = _time % 60;
       seconds = System.DateTime.Now.TimeOfDay.Seconds;

       // First tick after 0.1 s, then every second. The method is looked up by name.
       InvokeRepeating("UpdateTimer", 0.1f, 1f);
    }
    private void UpdateTimer()
    {
        if(seconds == 1)
        {
            mints++;
            seconds = 59;
            if(mints == 1)
            {
                hours++;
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
            timerText.text = ((int)24 - hours).ToString() + " : " + ((int)60 - mints).ToString() + " : 0" + seconds.ToString();
        }
        else
        {
            if(((int)60 - mints) <10)
            {
                timerText.text = ((int)24 - hours ).ToString() + " : 0" + ((int)60 - mints).ToString() + " : " + seconds.ToString();

            }
            else
                timerText.text = ((int)24 - hours).ToString() + " : " + ((int)60 - mints).ToString() + " : " + seconds.ToString();
        }
    }
}
