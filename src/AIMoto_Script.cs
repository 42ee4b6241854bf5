using UnityEngine;

/// <summary>
/// BajarVelocidad and ColocarObjetos fetch bike scripts by this type. It is still an AICar_Script.
/// </summary>
public class AIMoto_Script : AICar_Script { //las motos de la IA se conducen como los coches
}
