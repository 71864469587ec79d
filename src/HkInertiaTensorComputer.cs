/*
 * HkInertiaTensorComputer is an empty class with no fields or methods.
 */
using VRageMath;

public class HkInertiaTensorComputer
{
}
