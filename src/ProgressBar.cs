/*
 * Maps the target's horizontal progress toward FinishDoor onto a GUI bar, sliding the icon and
 * widening the bar by up to Distance pixels.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {
    public GameObject Target;
    public GUITexture TargetIcon;
    public GUITexture TargetBar;

    private float _tPos;
    private float _tStartPos;
    private float _endLvl;
    private float _movement;
    private float _startBarWidth;

    public float Distance;

    private float dPos;
    private Player _player;

    private void Start() {
        _tStartPos = Target.transform.position.x;
        _player = GameObject.Find("Player").GetComponent<Player>();

        _startBarWidth = TargetBar.pixelInset.width;

        dPos = Target.transform.position.x;
    }

    private void Update() {
        GameObject door = GameObject.Find("FinishDoor");
        if (door == null) return;
        _endLvl = door.transform.position.x;
        _tPos = Target.transform.position.x - dPos;
        // Progress is distance run divided by the span from start to door, scaled to Distance. For
        // example, with the door 100 units ahead and 25 run, a Distance of 200 gives 50. Clamping
        // keeps the result within 0..Distance.
        _movement = (_tPos/(_endLvl - _tStartPos))*Distance;
        _movement = Mathf.Clamp(_movement, 0, Distance);

        TargetIcon.pixelInset = new Rect(_movement - (Distance / 2), TargetIcon.pixelInset.top, TargetIcon.pixelInset.width, TargetIcon.pixelInset.height);
        TargetBar.pixelInset = new Rect(TargetBar.pixelInset.left, TargetBar.pixelInset.top, _startBarWidth + _movement, TargetBar.pixelInset.height);

    }
}
