/*
 * Declares a class with no fields, methods or other members.
 */
using UnityEngine;


class n {
}
