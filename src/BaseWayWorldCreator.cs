/*
 * Lays out a winding path of 100 tiles by a random walk when the scene starts. CreateWay runs a
 * state machine over the private Direction values. Each step method moves the shared _position by
 * one tile, places and rotates a piece there, and then picks the next state at random. Forward
 * states add stepZ to z, left states subtract stepX from x and right states add it, so z never
 * decreases. Each tile is named after its state and step index.
 */
using System;
using UnityEngine;

public class BaseWayWorldCreator : MonoBehaviour {
    public GameObject ForwardPrefab;
    public GameObject TurnPrefab;
    public GameObject HorizontalPrefab;
    public GameObject LeftPrefab;

    private Vector3 _position;
    private Direction _direction;

    private int countLeft;
    private int countRight;
    private int countForward;

    /// <summary>
    /// Tile pitches along x and z; each step moves _position by exactly one of them.
    /// </summary>
    private float stepX = 2.2f;
    private float stepZ = 2.194f;

    private enum Direction {
        Forward,
        ForwardToLeft,
        ForwardToRight,
        LeftToForward,
        RightToForward,
        LeftHorizontal,
        RightHorizontal
    }

    // Use this for initialization
    void Start () {
        CreateWay();
    }

    // Update is called once per frame
    void Update () {

    }

    private void CreateWay() {
        _direction = Direction.Forward;
        _position = new Vector3(0, 0, 0);

        // Exactly 100 steps run, one tile each, whatever states are visited.
        int i = 0;
        do {
            switch (_direction) {
                case Direction.Forward:
                    Forward(i);
                    break;
                case Direction.ForwardToRight:
                    ForwardToRight(i);
                    break;
                case Direction.ForwardToLeft:
                    ForwardToLeft(i);
                    break;
                case Direction.LeftToForward:
                    LeftToForward(i);
                    break;
                case Direction.RightToForward:
                    RightToForward(i);
                    break;
                case Direction.LeftHorizontal:
                    LeftHorizontal(i);
                    break;
                case Direction.RightHorizontal:
                    RightHorizontal(i);
                    break;
            }

            i++;

        } while(i < 100);
    }

    private void Forward(int i) {
        // The position advances before placing, so the first tile sits at z 2.194 rather than at
        // the origin.
        _position.z += stepZ;
        GameObject forward = Instantiate(ForwardPrefab, _position, Quaternion.identity);
        forward.name = $"Forward_{i}";

        // Range(0, 100) on ints yields 0 to 99, so rnd > 50 holds for 49 of 100 values. The path
        // keeps straight 51% of the time and otherwise turns: left on a further 49% and right on
        // 51%.
        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 50) {
            rnd = UnityEngine.Random.Range(0, 100);
            if (rnd > 50) {
                _direction = Direction.ForwardToLeft;
            }
            else {
                _direction = Direction.ForwardToRight;
            }
        }
        else {
            _direction = Direction.Forward;
        }
    }

    private void ForwardToLeft(int i) {
        _position.z += stepZ;
        GameObject forwardToLeft = Instantiate(TurnPrefab, _position, Quaternion.identity);
        forwardToLeft.name = $"ForwardToLeft_{i}";
        // All four corners use TurnPrefab and differ only in y rotation: 90 here, none for
        // forward-to-right, -90 for left-to-forward and 180 for right-to-forward.
        forwardToLeft.transform.Rotate(Vector3.up, 90);

        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 50) {
            _direction = Direction.LeftToForward;
        }
        else {
            _direction = Direction.LeftHorizontal;
        }
    }

    private void ForwardToRight(int i) {
        _position.z += stepZ;
        GameObject forwardToRight = Instantiate(TurnPrefab, _position, Quaternion.identity);
        forwardToRight.name = $"ForwardToRight_{i}";

        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 50) {
            _direction = Direction.RightToForward;
        }
        else {
            _direction = Direction.RightHorizontal;
        }
    }

    private void LeftToForward(int i) {
        // Leaving a leftward run, the path goes straight on 51% of steps and straight into another
        // left corner on 49%.
        _position.x -= stepX;
        GameObject leftToForward = Instantiate(TurnPrefab, _position, Quaternion.identity);
        leftToForward.name = $"LeftToForward_{i}";
        leftToForward.transform.Rotate(Vector3.up, -90);

        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 50) {
            _direction = Direction.ForwardToLeft;
        }
        else {
            _direction = Direction.Forward;
        }
    }

    private void RightToForward(int i) {
        _position.x += stepX;
        GameObject rightToForward = Instantiate(TurnPrefab, _position, Quaternion.identity);
        rightToForward.name = $"RightToForward_{i}";
        rightToForward.transform.Rotate(Vector3.up, 180);

        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 50) {
            _direction = Direction.ForwardToRight;
        }
        else {
            _direction = Direction.Forward;
        }
    }

    private void LeftHorizontal(int i) {        
        _position.x -= stepX;
        GameObject leftHorizontal = Instantiate(ForwardPrefab, _position, Quaternion.identity);
        leftHorizontal.name = $"LeftHorizontal_{i}";
        // Horizontal runs use the forward piece turned 90 degrees about y. A run continues with
        // 51% chance per step, so it lasts about two tiles on average.
        leftHorizontal.transform.Rotate(Vector3.up, 90);

        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 50) {
            _direction = Direction.LeftToForward;
        }
        else {
            _direction = Direction.LeftHorizontal;
        }
    }

    private void RightHorizontal(int i) {
        _position.x += stepX;
        GameObject rightHorizontal = Instantiate(ForwardPrefab, _position, Quaternion.identity);
        rightHorizontal.name = $"RightHorizontal_{i}";
        rightHorizontal.transform.Rotate(Vector3.up, 90);

        int rnd = UnityEngine.Random.Range(0, 100);
        if (rnd > 50) {
            _direction = Direction.RightToForward;
        }
        else {
            _direction = Direction.RightHorizontal;
        }
    }
}
