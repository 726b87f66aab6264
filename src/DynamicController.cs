/*
 * Base class for obstacles that wait for the hero. On enable it starts a coroutine that casts rays
 * toward -z each frame from a grid of points, against the Hero layer only. The first hit stops the
 * search, starts a repeating sound and calls the virtual StartRun. Subclasses hook in through
 * MyStart, MyOnEnable, MyOnDisable, MyDestroy and StartRun, which the Unity callbacks here call
 * after their own work. Disabling stops the search, clears the point lists and cancels the sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DynamicController : ItemSpawn
{
    private int layerMask;

    public AudioSource dynamicAudioSource;

    private bool rayAction = true;

    private float rayDistance = 100f;

    private List<Vector3> raycastPointMiddleList = new List<Vector3>();

    private List<Vector3> raycastPointLeftList = new List<Vector3>();

    private List<Vector3> raycastPointRightList = new List<Vector3>();

    /// <summary>
    /// These are ray heights before a 0.5 lift, giving rays at 0.5, 2.2, 3.1 and 14.5.
    /// </summary>
    private double[] pointHeight = { 0, 1.7, 2.6, 14 };

    private void OnDestroy()
    {
        if (dynamicAudioSource != null)
        {
            MusicManager.GetInstance().RemoveAudioSourceFromManager(dynamicAudioSource);
        }
        MyDestroy();
    }

    public virtual void MyDestroy()
    {

    }

    private void Start()
    {
        int heroLayer = LayerMask.NameToLayer("Hero");
        // A one-bit mask, so the rays only hit colliders on the Hero layer.
        layerMask = 1 << heroLayer;
        if (dynamicAudioSource != null)
            MusicManager.GetInstance().AddAudioSourceToMusicManager(dynamicAudioSource);

        MyStart();
    }

    public virtual void MyStart()
    {

    }

    private void OnEnable()
    {
        RaycastInspector();

        MyOnEnable();
    }

    public virtual void MyOnEnable()
    {

    }

    private void RaycastInspector()
    {
        rayAction = true;

        StartCoroutine(RaycastInspectorAction());
    }

    private IEnumerator RaycastInspectorAction()
    {
        for (int i = 0; i < pointHeight.Length; i++)
        {
            // Points use fixed world x values of 0 and ±1.65, taking only z from this object, so
            // each height gets a middle, left and right ray. The lists are filled on every enable
            // and emptied in StopRaycastInspector.
            raycastPointMiddleList.Add(new Vector3(0f, ((float)pointHeight[i]) + 0.5f, transform.position.z));
            raycastPointLeftList.Add(new Vector3(-1.65f, ((float)pointHeight[i]) + 0.5f, transform.position.z));
            raycastPointRightList.Add(new Vector3(1.65f, ((float)pointHeight[i]) + 0.5f, transform.position.z));
        }

        while (rayAction)
        {
            for (int i = 0; i < raycastPointLeftList.Count; i++)
            {
                RaycastHit hit;
                // Rays reach up to 100 units. At each height, middle, left and right are tried in
                // turn, and the first hit ends the search.
                if (Physics.Raycast(raycastPointMiddleList[i], -Vector3.forward, out hit, rayDistance, layerMask))
                {
                    rayAction = false;
                    StartVoice();

                    StartRun();
                    // break leaves only the for loop. The while loop then exits after the yield
                    // because rayAction is now false.
                    break;
                }
                else if (Physics.Raycast(raycastPointLeftList[i], -Vector3.forward, out hit, rayDistance, layerMask))
                {
                    rayAction = false;

                    StartVoice();

                    StartRun();
                    break;
                }
                else if (Physics.Raycast(raycastPointRightList[i], -Vector3.forward, out hit, rayDistance, layerMask))
                {
                    rayAction = false;

                    StartVoice();

                    StartRun();
                    break;
                }
            }
            yield return null;
        }
    }

    public virtual void StartRun()
    {
        
    }

    private void StartVoice()
    {
        if (dynamicAudioSource != null)
        {
            // While voice is on and the game is running, the clip restarts every 1.5 seconds
            // through a self-scheduled Invoke. With voice off, nothing is rescheduled. A pause or
            // game over stops the clip and cancels the repeat.
            if (GamePlay.main.gameStatus != GameStatusEnum.GameOver && GamePlay.main.gameStatus != GameStatusEnum.Pause)
            {
                if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
                {
                    dynamicAudioSource.Stop();
                    dynamicAudioSource.Play();
                    Invoke("StartVoice", 1.5f);
                }
            }
            else
            {
                StopVoice();
                CancelInvoke("StartVoice");
            }
        }
    }

    private void StopVoice()
    {
        if (dynamicAudioSource != null && PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1) {
            dynamicAudioSource.Stop();
        }
    }


    private void OnDisable()
    {
        StopRaycastInspector();
        StopVoice();

        MyOnDisable();

        CancelInvoke("StartVoice");

    }

    public virtual void MyOnDisable()
    {

    }

    public void StopRaycastInspector()
    {
        rayAction = false;

        raycastPointMiddleList.Clear();
        raycastPointLeftList.Clear();
        raycastPointRightList.Clear();

        StopCoroutine("RaycastInspectorAction");
    }
}
