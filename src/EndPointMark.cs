/*
 * Marks an end point; it adds nothing to InstanceMark.
 */
using UnityEngine;

public class EndPointMark : InstanceMark 
{
}
