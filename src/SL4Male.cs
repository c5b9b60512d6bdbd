/*
 * Uses SL4Ant's idle-to-run tap behaviour unchanged.
 */
using UnityEngine;

public class SL4Male : SL4Ant {
}
