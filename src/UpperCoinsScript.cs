/*
 * Lays a trail of pooled coins ahead of the player at jetpack height, one every 0.01 s from a
 * coroutine, and records them so ResetCoins can hide them all a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UpperCoinsScript : MonoBehaviour 
{
    public static UpperCoinsScript instance;
    public List<GameObject> UpperCoinList = new List<GameObject>();
    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Begins 100 units ahead of the player in its current lane and adds gapBetweenCoins to z per
    /// coin; every tenth coin (10, 20, ...) moves the lane through getCoinXPos before it is placed.
    /// </summary>
    public IEnumerator CreateJetpackCoins () 
	{
        int count = 0;
        float xPos = GameManager.Instance.lanePositions[PlayerScript.instance.currentLane];
        float zPos = PlayerScript.instance.transform.position.z + 100f;
                      
        while(count < GameManager.Instance.numberOfUpperCoins)
        {
            count++;
            if (count % 10 == 0)
            {

                xPos = getCoinXPos(xPos);
               
            }
            float yPos= GameManager.Instance.jetPackHeight;
           
            zPos += GameManager.Instance.gapBetweenCoins;
            Vector3 pos = new Vector3(xPos, yPos, zPos);
            GameObject temp = ObjectPoolingManager.instance.coinPool.GetObject();

            UpperCoinList.Add(temp);
            temp.transform.position = pos;
            temp.SetActive(true);          
            yield return new WaitForSeconds(0.01f);
        }
        
	}

    /// <summary>
    /// Any nonzero x goes to lanePositions[1]; exactly 0 picks index 0 or 2 at random.
    /// </summary>
    float getCoinXPos(float pos)
    {
        if (pos < 0)
        {            
            return GameManager.Instance.lanePositions[1];
        }
        else if ( pos > 0)
        {           
            return GameManager.Instance.lanePositions[1];
        }
        else
        {
            int leftOrRight = Random.Range(0, 2);
            if (leftOrRight == 0)
            {                
                return GameManager.Instance.lanePositions[0];
            }
            else
            {               
                return GameManager.Instance.lanePositions[2];
            }
        }        
    }
    internal void ResetCoins()
    {
        // After one second, Reset deactivates every recorded coin and empties the list.
        Invoke("Reset", 1);
    }

    void Reset()
    {
        foreach (var item in UpperCoinList)
        {
            item.SetActive(false);
        }
        UpperCoinList.Clear();
    }
}
