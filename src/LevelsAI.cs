/*
 * Records the player's rigidbody state on every physics step into four parallel lists, then
 * replays those frames onto a ghost rigidbody. When the replay ends it sets Is_Reached on
 * GhostManager. RecordGhost and PlayBackGhost switch between the two modes.
 */
using System.Collections.Generic;
using UnityEngine;
public class LevelsAI : MonoBehaviour
{
    public static LevelsAI myScript;

    int CurrentFrame;

    public GameObject MyPlayer, GhostObj;

    public List<Vector3> Target_Position, Target_Velocity, Target_AngularVelocity;
    public List<Quaternion> Target_Rotation;
    public bool record, play;

    void Awake()
    {
        myScript = this;
    }

    void Start()
    {
        CurrentFrame = 0;
    }

    void FixedUpdate()
    {

        if (Input.GetKeyDown(KeyCode.A))
        {
        }
        if (record)
        {
            Record();
        }

        if (play)
        {
            Playback();
        }
    }

    void Record()
    {
        // All four lists grow together, one entry per FixedUpdate, so one index names the same
        // frame in each. They are never cleared here, so a second recording appends.
        Target_Position.Add(MyPlayer.transform.position);
        Target_Rotation.Add(MyPlayer.transform.rotation);
        Target_Velocity.Add(MyPlayer.transform.GetComponent<Rigidbody>().velocity);
        Target_AngularVelocity.Add(MyPlayer.transform.GetComponent<Rigidbody>().angularVelocity);

    }

    void Playback()
    {
        // The frame is advanced before use and must stay below Count - 1. With 100 recorded
        // frames, frames 1 to 98 are applied and the 99th call ends playback.
        CurrentFrame++;
        if (CurrentFrame < Target_Position.Count - 1)
        {
            SetVehicleStateFromReplayFrame(GhostObj.transform.GetComponent<Rigidbody>(), Target_Position[CurrentFrame], Target_Rotation[CurrentFrame],
                                           Target_Velocity[CurrentFrame], Target_AngularVelocity[CurrentFrame]);
        }
        else
        {
            print("Done");
            GhostObj.transform.GetComponent<Rigidbody>().isKinematic = true;
            GhostManager.myScript.Is_Reached = true;
            play = false;
            record = false;
        }
    }

    public void RecordGhost()
    {
        play = false;
        record = true;

    }

    public void PlayBackGhost()
    {
        CurrentFrame = 0;

        play = true;
        record = false;

    }

    void SetVehicleStateFromReplayFrame(Rigidbody rigid, Vector3 Pos, Quaternion Rot, Vector3 Vel, Vector3 aVel)
    {

        rigid.MovePosition(Pos);
        rigid.MoveRotation(Rot);
        rigid.velocity = Vel;
        rigid.angularVelocity = aVel;
        // The ghost is left kinematic after each frame, so forces do not move it and only the
        // replayed poses do.
        rigid.isKinematic = true;

    }
}
