/*
 * A UILabel subclass that adds no members; ProfileInfo uses it for the name label.
 */
using UnityEngine;



public class LocalizeLabel : UILabel
{
}
