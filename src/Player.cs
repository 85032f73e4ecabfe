/*
 * Drives the runner. While the level is alive and playing, it accelerates toward MaxSpeed, sets
 * horizontal velocity and animation speed, and flags a fatal landing after a fast fall. Touching
 * level or environment colliders starts a half-second stun. Finish ends the level with a win.
 * KillPlayer ends it with death effects chosen by a type string. Both end paths zero the follow
 * camera's SmoothDamp velocity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;
using System.Xml.Serialization;

public class Player : MonoBehaviour {
    public bool Slowed;
    public float AirTime;
    public GameObject King;
    public Crowd Crowd;
    public bool DieOnLanding;
    private Animator _anim;
    public GameObject ImpactParticle;
    public GUIText DebugSpeed;
    private bool _stunned;
    public float Speed = 2f;
    public float SpeedFactor = 1;
    public int AccelerationFactor = 10;
    public float MaxSpeed = 10f;

    private void Start() {
        _anim = King.GetComponent<Animator>();
        // The start position comes from EditorController. In the EditorPlay scene, the level is
        // then loaded from temp.lvl under the user's Documents/KingLevels folder.
        transform.position = EditorController.StartPos;

        if (Application.loadedLevelName == "EditorPlay") {
            GetComponent<LevelLoad>().LoadLevel(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) +"/KingLevels/temp.lvl");
        }
    }

    private void Update() {
        if (LevelController.KingAlive && LevelController.IsPlaying) {
            // Speed grows by deltaTime/AccelerationFactor each frame, so with a factor of 10 it
            // gains 0.1 per second: going from 2 to 10 takes about 80 seconds. It can pass
            // MaxSpeed by at most one frame's step.
            if (Speed < MaxSpeed) {
                Speed += Time.deltaTime / AccelerationFactor;
            }

            // While stunned, horizontal velocity is not overwritten, so the knockback force can
            // act. Vertical velocity is always kept, so gravity stays intact.
            if (!_stunned) {
                rigidbody2D.velocity = new Vector2(Speed*SpeedFactor, rigidbody2D.velocity.y);
            }
            // Animation speed tracks run speed; for example, Speed 4 with factor 1 plays at 2x.
            _anim.speed = (Speed/2)*SpeedFactor;
            _anim.SetBool("Falling", (rigidbody2D.velocity.y < -1f));

            // Once downward speed passes 7, the flag stays set, and PlayerFallController reads it
            // to kill the player on the next ground contact.
            if (rigidbody2D.velocity.y < -7f) {
                DieOnLanding = true;
            }
        }
    }

    private IEnumerator Stun() {
        Debug.Log("Fgfg");
        _stunned = true;

        Instantiate(ImpactParticle, transform.position + new Vector3(0.5f, 0.2f), transform.rotation);
        rigidbody2D.AddForce(new Vector2(-20f, 0f));

        yield return new WaitForSeconds(0.5f);

        _stunned = false;
    }

    /// <summary>
    /// The IsPlaying guard means only the first call runs. Clearing it stops Update from driving
    /// velocity. The player is then moved 8 units right at the current Speed via iTween, and the
    /// Win prefab appears 0.75 s later.
    /// </summary>
    public IEnumerator Finish() {
        if (LevelController.IsPlaying) {
            LevelController.IsPlaying = false;
            rigidbody2D.isKinematic = true;
            Crowd.Stopped = true;
            GameObject.Find("Camera").GetComponent<GameCamera>().velocity = Vector3.zero;

            iTween.MoveBy(gameObject, iTween.Hash("x", 8f, "easeType", "linear", "speed", Speed));
            Destroy(GetComponent<Rigidbody2D>());

            yield return new WaitForSeconds(.75f);

            Instantiate(Resources.Load("Prefabs/Win"));
        }
    }

    private void OnTriggerEnter2D(Collider2D col) {
        if (col.tag == "Level" || col.tag == "EnvironmentC") {
            // The _stunned check stops overlapping triggers from stacking stuns within the 0.5 s
            // window.
            if (!_stunned) {
                StartCoroutine(Stun());
            }
        }
    }

    /// <summary>
    /// An unmatched type string still stops the player, shows Died and clears KingAlive, just
    /// without type-specific effects.
    /// </summary>
    public void KillPlayer(string type) {
        if (LevelController.IsPlaying) {
            rigidbody2D.velocity = Vector2.zero;
            Instantiate(Resources.Load("Prefabs/Died"));
            LevelController.KingAlive = false;
            GameObject.Find("Camera").GetComponent<GameCamera>().velocity = Vector3.zero;

            switch (type) {
                case "Impact":
                    iTween.MoveBy(King, iTween.Hash("x", -0.4, "y", -0.05, "easeType", "linear", "time", 0.5));
                    _anim.SetBool("Death_Impact", true);
                    Instantiate(Resources.Load("Particles/Impact"), transform.position, transform.rotation);

                    break;

                case "Fire":
                    _anim.SetBool("Death_Fire", true);
                    Crowd.Stopped = true;
                    break;


                case "Fall":
                    iTween.MoveBy(King, iTween.Hash("x", -0.2, "y", -0.05, "easeType", "linear", "time", 0.5));
                    _anim.SetBool("Death_Fall", true);
                    Instantiate(Resources.Load("Particles/CoinBurst"), transform.position, transform.rotation);
                    Instantiate(Resources.Load("Particles/Impact"), transform.position, transform.rotation);
                    break;

                case "LostGold":
                    rigidbody2D.velocity = new Vector2(0f,0f);
                    Crowd.Stopped = true;
                    _anim.SetBool("Death_LostGold", true);
                    Instantiate(Resources.Load("Particles/Impact"), transform.position + new Vector3(0.2f, 0.4f), transform.rotation);
                    Instantiate(Resources.Load("Particles/CoinBurst"), transform.position, transform.rotation);
                    break;

                case "Water":
                    rigidbody2D.velocity = new Vector2(0f, 0f);
                    Crowd.Stopped = true;
                    iTween.MoveBy(King, iTween.Hash("y", -0.25, "easeType", "linear", "time", 0.5));
                    _anim.SetBool("Death_Water", true);
                    Instantiate(Resources.Load("Particles/WaterBlobs"), transform.position, transform.rotation);
                    break;

                case "Acid":
                    rigidbody2D.velocity = new Vector2(0f, 0f);
                    Crowd.Stopped = true;
                    iTween.MoveBy(King, iTween.Hash("y", -0.25, "easeType", "linear", "time", 0.5));
                    _anim.SetBool("Death_Water", true);
                    Instantiate(Resources.Load("Particles/AcidBlobs"), transform.position, transform.rotation);
                    break;
            }
        }
    }
}
