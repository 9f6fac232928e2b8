using UnityEngine;
using System.Collections;
public class opstcalMove : MonoBehaviour {
    // Set when the ball picks up this obstacle's power.
    public bool flag1;
}
