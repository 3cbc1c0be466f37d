/*
 * Follows the player with a side-view camera. Each LateUpdate it eases toward the target's
 * position plus deepth on x, heigh on y and wide on z. The speed depends on whether the player is
 * grounded, on a wall, on a rope, out of control or in the air. In RunAttack mode the rooms list
 * changes these offsets while the player is inside a room. cameraNear runs a timed slow-motion
 * close-up, and the other methods set the field of view, toggle the skill camera and shake the
 * view.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;


/// <summary>
/// A room span along z; only the z of start and end is read.
/// </summary>
[System.Serializable]
public class romArea {
    public Transform start;
    public Transform end;
}

public class CameraMove : MonoBehaviour {
    
    public static CameraMove self;

    public romArea[] rooms;
    /*摄像头Transform,有Camera组件*/
    [System.NonSerialized]
    public Transform thisTF;
    [System.NonSerialized]
    public Camera thisCamera;
    /*摄像机看向的对象*/
    public Transform lookTarget;
    /*摄像机和lookTarget的相对高度*/
    public float heigh;
    /*摄像机和lookTarget的相对宽度*/
    public float wide;
    /*摄像机和lookTarget的相对纵深*/
    public float deepth;
    /*摄像机能看到lookTarget的最大高度*/
    public float maxH;
    /*摄像机能看到lookTarget的最小高度*/
    public float minH;
    /// <summary>
    /// Set once the player is taken as look target, so that lookup runs once; InfiniteFight mode
    /// clears it every frame.
    /// </summary>
    bool isFindTarget;
    /*攻击时摄像机和lookTarget的相对纵深系数*/
    [Range(0, 2f)]
     public float attckDeepth;
    /// <summary>
    /// True while a cameraNear close-up runs. It stops the offsets from being reset and skips the z
    /// snap before the grounded and wall lerps.
    /// </summary>
    bool boolnear = false;
    [Range(0, 1)]
    public float nearScale;
    [Range(0, 1)]
    public float wideScale;
    /// <summary>
    /// The far offsets, saved in Start and restored after a close-up or outside RunAttack.
    /// </summary>
    float savedeepth;
    float savewide;
    public GameObject skillCamera;
    float cameraDampSpeed = 10;
    [Range(0, 1)]
    float timescale = 0.4f;
    float duration = 0.9f;
    float viewDuration = 0.9f;
    bool slerp = false;
    int targetView;
    bool isshack = false;

    void Awake()
    {
        self = this;
        thisTF = transform;
        thisCamera = GetComponent<Camera>();
    }
    void Start()
    {
        savewide = wide;
        savedeepth = deepth;
    }

    void LateUpdate()
    {
        if (Data.self == null)
        {
            return;
        }
        if (Data.self.curChapterMode == ChapterMode.InfiniteFight)
        {
            isFindTarget = false;
        }
        if (lookTarget == null)
        {
            if (isFindTarget || Player.self == null)
            {
                return;
            }
            else
            {
                isFindTarget = true;
                lookTarget = Player.self.myTF;
                // On the first frame with a target, the camera jumps to the offset position
                // instead of easing there.
                thisTF.position = new Vector3(lookTarget.position.x + deepth, lookTarget.position.y + heigh, lookTarget.position.z + wide);

            }
        }
        if (slerp)
        {
            // Eases the main field of view by delta/viewDuration each frame. For example, 0.02/0.9
            // closes about 2.2% of the gap.
            Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, targetView, (1 / viewDuration) * Time.deltaTime);
        }
        
        if (Data.self.curGameMode == GameMode.RunAttack)
        {
            // The break makes only the first room whose open z range holds the player count.
            for (int i = 0; i < rooms.Length; i++)
            {

                if (Player.self.myTF.position.z > rooms[i].start.position.z && Player.self.myTF.position.z < rooms[i].end.position.z)
                {

                    // Deep inside a room, more than 3 past start and 4 before end, depth pulls in
                    // to attckDeepth × saved depth and wide drifts slowly to 0. A room from z 10
                    // to 30 with the player at 12 goes to the edge branch.
                    if (Player.self.myTF.position.z > rooms[i].start.position.z + 3 && Player.self.myTF.position.z + 4 < rooms[i].end.position.z)
                    {

                        deepth = Mathf.Lerp(deepth, attckDeepth * savedeepth, Time.deltaTime * cameraDampSpeed);
                        wide = Mathf.Lerp(wide, 0, Time.deltaTime * cameraDampSpeed * 0.08f);


                    }
                    else
                    {

                        deepth = Mathf.Lerp(deepth, attckDeepth * savedeepth, Time.deltaTime * cameraDampSpeed);
                        // At the edges, while depth is still over 0.5 from its target and the
                        // player is over one unit before the end, wide eases toward start − player
                        // + 4. Otherwise wide takes the camera's current z gap, so z holds.
                        if (Mathf.Abs(deepth - attckDeepth * savedeepth) > 0.5f && Player.self.myTF.position.z + 1 < rooms[i].end.position.z)
                        {
                            wide = Mathf.Lerp(wide, rooms[i].start.position.z - Player.self.myTF.position.z + 4, Time.deltaTime * cameraDampSpeed);
                        }
                        else
                        {
                            wide = thisTF.position.z - Player.self.myTF.position.z;
                        }

                    }

                    break;

                }


            }
        }
        else
        {
            if (!boolnear)
            {

                wide = savewide;
                deepth = savedeepth;
            }

        }

        // Unless a close-up runs, z snaps to target plus wide, then x and y ease in; wall contact
        // eases 1.5 times faster than ground.
        if (Player.self.curIsCollideGround)
        {
            if (!boolnear)
            {
                thisTF.position = new Vector3(thisTF.position.x, thisTF.position.y, lookTarget.position.z + wide);
            }
            thisTF.position = Vector3.Lerp(thisTF.position, new Vector3(lookTarget.position.x + deepth, lookTarget.position.y + heigh, lookTarget.position.z + wide), Time.deltaTime * cameraDampSpeed);

        }
        else if (Player.self.curIsCollideWall)
        {
            if (!boolnear)
            {
                thisTF.position = new Vector3(thisTF.position.x, thisTF.position.y, lookTarget.position.z + wide);
            }
            thisTF.position = Vector3.Lerp(thisTF.position, new Vector3(lookTarget.position.x + deepth, lookTarget.position.y + heigh , lookTarget.position.z + wide), Time.deltaTime * cameraDampSpeed * 1.5f);
        }
        else
        {
            // Rope and loss of control ease at ten times base speed, then continue to the height
            // checks below.
            if (Player.self.curIsOnRope)
            {
                thisTF.position = Vector3.Lerp(thisTF.position, new Vector3(lookTarget.position.x + deepth, lookTarget.position.y + heigh , lookTarget.position.z + wide), Time.deltaTime * cameraDampSpeed * 10);

            }
            else if (Player.self.curIsDisControl)
            {
                thisTF.position = Vector3.Lerp(thisTF.position, new Vector3(lookTarget.position.x + deepth, lookTarget.position.y + heigh,  lookTarget.position.z + wide), Time.deltaTime * cameraDampSpeed * 10);
            }
            // Outside minH to maxH the camera stops following for this frame.
            if (lookTarget.position.y < minH)
            {
                return;
            }
            if (lookTarget.position.y > maxH)
            {
                return;
            }
            // Above the target's offset height the camera eases down at eight times speed.
            // Otherwise x and z follow at once and y stays, so a rise in the air does not lift the
            // camera.
            if (lookTarget.position.y + heigh < thisTF.position.y)
            {
                thisTF.position = new Vector3(thisTF.position.x, thisTF.position.y, lookTarget.position.z + wide);
                thisTF.position = Vector3.Lerp(thisTF.position, new Vector3(lookTarget.position.x + deepth, lookTarget.position.y + heigh , lookTarget.position.z + wide), Time.deltaTime * cameraDampSpeed * 8);

            }
            else
            {
                thisTF.position = new Vector3(lookTarget.position.x + deepth, thisTF.position.y, lookTarget.position.z + wide);
            }
        }
    }

    public void SetMoveToLookTarget()
    {
        thisTF.position = new Vector3(lookTarget.position.x + deepth, lookTarget.position.y + heigh, lookTarget.position.z + wide);
    }

    public void cameraNear()
    {
        StartCoroutine(near());

    }
    IEnumerator near()
    {
        // WaitForSeconds counts scaled time, so at timescale 0.4 each 0.9 wait lasts 2.25 real
        // seconds. The damp speed raised here is divided by four at the end.
        cameraDampSpeed = cameraDampSpeed * 4;
        // The saved values are replaced by the current ones, so Start's values are no longer used
        // after this; a call made while already near keeps the far values saved by the first.
        if (!boolnear)
        {
            savedeepth = deepth;
            savewide = wide;
        }
        boolnear = true;

        deepth = nearScale * savedeepth;
        wide = wideScale * savewide;
        Time.timeScale = timescale;
        yield return new WaitForSeconds(duration);
        Time.timeScale = 1;
        deepth = savedeepth;
        wide = savewide;
        yield return new WaitForSeconds(duration);
        boolnear = false;
        cameraDampSpeed = cameraDampSpeed * 0.25f;

    }
    public void skillCameraOpen(bool isOpen, int view)
    {

        skillCamera.SetActive(isOpen);
        // Sets the field of view on the skill camera's own Camera component.
        skillCamera.GetComponent<Camera>().fieldOfView = view;
    }
    public void skillCameraOpen(bool isOpen)
    {

        skillCamera.SetActive(isOpen);
    }

    public void setCameraView(int view)
    {
        Camera.main.fieldOfView = view;
    }
    /// <summary>
    /// Starts the LateUpdate field-of-view easing toward end; duration sets the rate per frame, not
    /// a fixed finish time.
    /// </summary>
    public void setCmaeraViewSlerp(int end,float duration)
    {
        
        slerp = true;
        targetView = end;
        viewDuration = duration;
    }

    public void shakeScreen()
    {
        if (isshack)
        {
            return;
        }

        if (!isshack)
        {
            isshack = true;
            // Moves this transform up 0.15 and then down 0.15 over 0.05 each, then clears the
            // flag; calls during a shake are ignored.
            thisTF.DOLocalMoveY(thisTF.localPosition.y + 0.15f, 0.05f).SetLoops(1, LoopType.Yoyo).OnComplete(
                    () =>
                    {
                        thisTF.DOLocalMoveY(thisTF.localPosition.y - 0.15f, 0.05f).SetLoops(1, LoopType.Yoyo).OnComplete(
                            () =>
                            {
                                isshack = false;
                            }
                        );
                    }
                );
        }
    }

}
