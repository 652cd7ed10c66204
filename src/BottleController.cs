/*
 * Crossing the "Treshold" trigger sets the shared static GameManager.pastLine flag, and touching
 * the "Altar" starts a check that acts only when that flag is set. A forward raycast then picks
 * the result: "WinBox" advances the level, anything else restarts it, and each result clears the
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BottleController : MonoBehaviour
{
    public GameManager gm;

    private void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.name == "Treshold")
        {
            Debug.Log("Line OK");
            GameManager.pastLine = true;
        }
    }
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name == "Altar")
        {
            Debug.Log("Trying Winning");
            StartCoroutine(TryWinning());
        }
    }
    
    public IEnumerator TryWinning()
    {
        // Without the flag, the coroutine ends with neither a win nor a loss.
        if (GameManager.pastLine)
        {
            // The ray is cast two seconds after contact, so it uses the bottle's position then,
            // not at impact.
            yield return new WaitForSeconds(2f);
            Vector3 rayPos = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y + 1.3f, gameObject.transform.position.z);
            if (Physics.Raycast(rayPos, gameObject.transform.forward, out RaycastHit hit))
            {
                if(hit.collider.name == "WinBox")
                {
                    Debug.Log("Won the game!");
                    gm.GoNextLevel();
                    GameManager.pastLine = false;
                    yield return null;
                    yield break;
                }
                else
                {
                    Debug.Log("Lost the game!");
                    GameManager.pastLine = false;
                    gm.RestartLevel();
                    yield break;
                }
            }
            // A ray that hits nothing is a loss after another half second.
            yield return new WaitForSeconds(0.5f);
            GameManager.pastLine = false;
            gm.RestartLevel();
            Debug.Log("Lost the game!");
        }
    }
}
