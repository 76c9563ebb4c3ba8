/*
 * Declares no members. ScenarioManager creates one in Awake and keeps it.
 */
using UnityEngine;

public class ScenarioControl {
}
