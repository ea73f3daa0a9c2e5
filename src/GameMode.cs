/*
 * Enumerates the two game modes, free and career, as named values.
 */
using UnityEngine;

public enum GameMode{
  FreeMode,
  CareerMode
}
