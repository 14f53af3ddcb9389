/*
 * Player bike type that inherits all behaviour from MotoMove unchanged.
 */
using UnityEngine;

public class PlayerControl : MotoMove // игрок
{
}
