using UnityEngine;

/// <summary>
/// As a subclass, it is also found by GetComponent&lt;PlayerCar_Script&gt;.
/// </summary>
public class MotoScriptJ : PlayerCar_Script { //la moto del jugador se conduce como los coches
}
