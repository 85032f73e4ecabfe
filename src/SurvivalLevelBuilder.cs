/*
 * Builds a survival level at start from 100 columns of five rows. GenerateNewLine derives each
 * column from the one before it, and BuildLine spawns its prefabs under StaticLevel. Each cell
 * string names a tile: floor, wall, climb or an edge piece. This lets the ground line in the next
 * column continue flat, rise or drop one row. The first ten columns are forced to a single floor
 * on the bottom row.
 */
using UnityEngine;

public class SurvivalLevelBuilder : MonoBehaviour {
    // ReSharper disable once InconsistentNaming
    private string[] _oldVLine = {string.Empty, string.Empty, string.Empty, string.Empty, "floor"};
    // ReSharper disable once InconsistentNaming
    private string[] _newVLine = new string[5];


    private const int StartLineLength = 10;

    private Transform _staticLevel;

    private bool _flip;

    private void Start() {
        _staticLevel = GameObject.Find("StaticLevel").transform;
        LevelController.BackgroundId = 6;

        for (int i = 0; i < 100; i++) {
            _newVLine = GenerateNewLine(_oldVLine);

            // For i < 10 the generated column is replaced, so the level opens with a flat run. At
            // i = 10, generation resumes from that flat column.
            if (i < StartLineLength) {
                _newVLine = new[] {string.Empty, string.Empty, string.Empty, string.Empty, "floor"};
            }

            // The column index i is also the x position, at one unit per column.
            BuildLine(_oldVLine, _newVLine, i);

            _oldVLine = _newVLine;
        }
    }

    private void SpawnObject(string path, Vector3 pos, Transform parent, bool flip) {
        GameObject temp = (GameObject)Instantiate(Resources.Load(path));
        temp.transform.parent = parent;
        temp.transform.position = pos;

        if (flip) {
            // A negative x scale mirrors the prefab, so one asset serves both directions.
            temp.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    private void BuildLine(string[] oldline, string[] line, float x) {
        for (int i = 0; i < 5; i++) {
            // Row i sits at y = 1 - i, so row 0 is at y 1 and row 4 is at y -3. Empty or null
            // cells match no case and spawn nothing.
            switch (line[i]) {
                case "floor":
                    if (Random.Range(0, 100) < 80) {
                        SpawnObject("Prefabs/StaticLevel/Floor_1", new Vector3(x, 1 - i), _staticLevel, false);
                    }
                    else {
                        SpawnObject("Prefabs/StaticLevel/Floor_1a", new Vector3(x, 1 - i), _staticLevel, false);
                    }
                    break;

                case "floor-wall":
                    SpawnObject("Prefabs/StaticLevel/Floor_4", new Vector3(x, 1 - i), _staticLevel, true);
                    break;

                case "wall-floor":
                    SpawnObject("Prefabs/StaticLevel/Floor_4", new Vector3(x, 1 - i), _staticLevel, false);
                    break;

                case "wall":
                    if (Random.Range(0, 100) < 50) {
                        SpawnObject("Prefabs/StaticLevel/Wall_1", new Vector3(x, 1 - i), _staticLevel, false);
                    }
                    else {
                        SpawnObject("Prefabs/StaticLevel/Wall_2", new Vector3(x, 1 - i), _staticLevel, false);
                    }
                    break;

                case "climbup":
                    // Integer Random.Range excludes the maximum, so this picks 1, 2 or 3 with
                    // equal odds.
                    switch (Random.Range(1, 4)) {
                        case 1:
                            SpawnObject("Prefabs/StaticLevel/Floor_3", new Vector3(x, 1 - i), _staticLevel, false);
                            break;

                        case 2:
                            SpawnObject("Prefabs/StaticLevel/Floor_c", new Vector3(x, 1 - i), _staticLevel, false);
                            break;

                        case 3:
                            SpawnObject("Prefabs/StaticLevel/Floor_c2", new Vector3(x, 1 - i), _staticLevel, false);
                            break;
                    }
                    break;

                case "climbdown":
                    // These are the same three climb tiles as climbup, mirrored.
                    switch (Random.Range(1, 4)) {
                        case 1:
                            SpawnObject("Prefabs/StaticLevel/Floor_3", new Vector3(x, 1 - i), _staticLevel, true);
                            break;

                        case 2:
                            SpawnObject("Prefabs/StaticLevel/Floor_c", new Vector3(x, 1 - i), _staticLevel, true);
                            break;

                        case 3:
                            SpawnObject("Prefabs/StaticLevel/Floor_c2", new Vector3(x, 1 - i), _staticLevel, true);
                            break;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Each cell of the previous column writes new cells at or next to its own row, so the ground
    /// height moves by at most one row per column. Cells left unwritten stay null and spawn
    /// nothing. A later row can overwrite what an earlier one wrote.
    /// </summary>
    private string[] GenerateNewLine(string[] input) {
        string[] output = new string[5];

        for (int i = 0; i < 5; i++) {
            switch (input[i]) {
                case "floor":
                    // Every row below a floor becomes wall fill.
                    for (int j = i + 1; j < 5; j++) {
                        output[j] = "wall";
                    }

                    if (i < 4) {
                        // 80% floor, then half of the rest (10%) climb down and 10% raise a wall; the
                        // top row has no row above to rise to, so there it always climbs down.
                        if (Random.Range(0, 100) < 80) {
                            output[i] = "floor";
                        }
                        else if (Random.Range(0, 100) < 50 || i == 0) {
                            output[i] = "climbdown";
                        }
                        else {
                            output[i] = "floor-wall";
                        }
                    }
                    else {
                        // The bottom row has no row below to drop to, so it either stays floor or
                        // raises a wall edge.
                        if (Random.Range(0, 100) < 80) {
                            output[i] = "floor";
                        }
                        else {
                            output[i] = "floor-wall";
                        }
                        break;
                    }
                    break;

                // A wall edge turns into a climb one row up, with wall from here down. For
                // example, floor-wall at row 3 gives climbup at row 2 and wall at rows 3 and 4. At
                // row 0 there is no row above, so nothing is written.
                case "floor-wall":
                    if (i != 0) {
                        for (int j = i + 1; j < 5; j++) {
                            output[j] = "wall";
                        }

                        output[i - 1] = "climbup";
                        output[i] = "wall";
                    }

                    break;

                // After a climb up, the ground continues as floor on that row, with wall beneath.
                case "climbup":
                    for (int j = i + 1; j < 5; j++) {
                        output[j] = "wall";
                    }

                    output[i] = "floor";
                    break;

                // A wall-floor finishes a drop: floor continues on this row with wall beneath.
                case "wall-floor":
                    output[i] = "floor";

                    for (int j = i + 1; j < 5; j++) {
                        output[j] = "wall";
                    }
                    break;

                // A climb down leaves this row empty and places the wall-floor edge one row lower.
                // Row 4 never receives climbdown, so i + 1 stays within the five rows.
                case "climbdown":
                    output[i + 1] = "wall-floor";

                    if (i != 3) {
                        for (int j = i + 2; j < 5; j++) {
                            output[j] = "wall";
                        }
                    }
                    break;
            }
        }

        return output;
    }
}
