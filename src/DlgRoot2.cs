using UnityEngine;

// Common scene
public class DlgRoot2 : DlgBase {

}
