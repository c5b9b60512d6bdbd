/*
 * A subclass of SL2_AntB with no members of its own, so it behaves exactly like its base.
 */
using UnityEngine;

public class AL11_Player : SL2_AntB {
}
