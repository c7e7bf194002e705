/*
 * Defines small value types for tile maps: grid positions for tiles and for groups, a pending tile
 * change, and a serializable tile record with an id, a quarter-turn rotation and flip flags.
 */
using System;
using UnityEngine;

public struct TileChange
{
    public TilePos pos;
    public int newTile;

    public TileChange(TilePos pos, int newTile)
    {
        this.pos = pos;
        this.newTile = newTile;
    }

    public TileChange(int tileX, int tileY, int newTile)
    {
        this.pos = new TilePos(tileX, tileY);
        this.newTile = newTile;
    }
}

public struct TilePos : IComparable<TilePos>
{
    public int x;
    public int y;

    public TilePos(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// Orders row by row, y first and then x, so (5,1) sorts before (0,2). Sorting a list of
    /// positions therefore gives row-major order.
    /// </summary>
    public int CompareTo(TilePos other)
    {
        int cmp = y.CompareTo(other.y);
        if (cmp != 0)
            return cmp;
        return x.CompareTo(other.x);
    }
}

public struct GroupPos : IComparable<GroupPos>
{
    public int x;
    public int y;

    public GroupPos(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// Same row-major ordering as TilePos, applied to group coordinates.
    /// </summary>
    public int CompareTo(GroupPos other)
    {
        int cmp = y.CompareTo(other.y);
        if (cmp != 0)
            return cmp;
        return x.CompareTo(other.x);
    }
}

[Serializable]
public class TileInstance
{
    public int id;
    public Rotation rotation;
    public bool flippedHorizontally;
    public bool flippedVertically;
    
    public TileInstance(int id)
    {
        this.id = id;
        this.rotation = Rotation.r0;
        this.flippedHorizontally = this.flippedVertically = false;
    }

    public TileInstance(int id, Rotation rotation, bool flippedHorizontally, bool flippedVertically)
    {
        this.id = id;
        this.rotation = rotation;
        this.flippedHorizontally = flippedHorizontally;
        this.flippedVertically = flippedVertically;
    }

    public enum Rotation
    {
        r0 = 0, r90, r80, r270
    }

    /// <summary>
    /// Returns a new instance with the same four fields. All of them are value types, so changes to
    /// the copy leave the original unchanged.
    /// </summary>
    public TileInstance Clone()
    {
        return new TileInstance(id, rotation, flippedHorizontally, flippedVertically);
    }
}
