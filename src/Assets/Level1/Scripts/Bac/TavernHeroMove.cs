/*
 * Gives the tavern scene its own HeroMove type, with no added members.
 */
using UnityEngine;

public class TavernHeroMove : HeroMove
{
}
