/*
 * Holds per-category unlock thresholds set in the Inspector. On wake it appends the eleven arrays
 * to the static ItemsList in a fixed order, so SubItemScroller can look up a category by index,
 * with glass at 0 and theme at 10. Each array's entries are play counts, matched to items by row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UnlockedArray : MonoBehaviour
{
    public int[] glass;

    public int[] fruit;

    public int[] candie;

    public int[] chocolate;

    public int[] cookie;

    public int[] topping;

    public int[] icing;

    public int[] decoration;

    public int[] decorated;

    public int[] straw;

    public int[] theme;

    [NonSerialized]
    public static List<int[]> ItemsList = new List<int[]>();

    /// <summary>
    /// This order must match the itemCategoryNumber values set on the scrollers.
    /// </summary>
    public virtual void Awake()
    {
        ItemsList.Add(glass);
        ItemsList.Add(fruit);
        ItemsList.Add(candie);
        ItemsList.Add(chocolate);
        ItemsList.Add(cookie);
        ItemsList.Add(topping);
        ItemsList.Add(icing);
        ItemsList.Add(decoration);
        ItemsList.Add(decorated);
        ItemsList.Add(straw);
        ItemsList.Add(theme);
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
