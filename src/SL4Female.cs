/*
 * A subclass of SL4Ant with no members of its own, so it behaves as its base.
 */
using UnityEngine;

public class SL4Female : SL4Ant {
}
