using UnityEngine;

/// <summary>
/// The time-out screen with its own art, raised when the car falls in the water or hits the cop car.
/// </summary>
public class crashedScreen : timeoutScreen
{
}
