/*
 * Serializable set of NGUI fonts in bold, regular, italic and serif variants.
 */
using System;
using UnityEngine;

[Serializable]
public class UIFonts
{
    public UIFont bold;
    public UIFont regular;
    public UIFont italic;
	public UIFont boldSerif;
	public UIFont regularSerif;
}
