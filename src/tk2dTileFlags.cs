/*
 * Combinable bit flags for flipping a tile on X or Y and rotating it 90°, held in bits 24 to 26.
 */
using System;

[Flags]
public enum tk2dTileFlags
{
  None = 0,
  FlipX = (1 << 24),
  FlipY = (1 << 25),
  Rot90 = (1 << 26)
}
