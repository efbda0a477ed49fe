/*
 * An enum with no named members; its default value is zero.
 */
using UnityEngine;

public enum GameOverState
{
}
