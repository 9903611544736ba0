/*
 * Moves a pooled log, made of several parts, across a river row. A TrunkCreator calls SetValues on
 * spawn to set direction, speed and owner and to reset each part. Update then slides the log,
 * speeds it up once it leaves the board and recycles it past a margin. BeforeRecycle removes
 * riding zombies and clears the parts' cube links before pooling. The CanMoveInsideTrunk overloads
 * step the player or a zombie to a neighbouring part by localIndex, and GetFinishPosition finds
 * the part linked to a given cell.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TrunkBehaviour : MonoBehaviour
{

    public float dir;
    public float vel;

    public TrunkCreator tCreator;

    public int currentFile;

    public TrunkPartBehaviour currentTrunkPart;

    [SerializeField]
    public List<TrunkPartBehaviour> trunkParts;


    /// <summary>
    /// Pooled logs keep their old state, so each part's row link, visibility and exploded flag are
    /// reset here on every reuse.
    /// </summary>
    public void SetValues(float d, float v, TrunkCreator creator)
    {
        tCreator = creator;

        dir = d;
        vel = v; 

        foreach(TrunkPartBehaviour tpb in trunkParts)
        {
            tpb.rowIndex = -1;
            tpb.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
            tpb.exploded = false;
        }
    }

    /// <summary>
    /// Only the depth of each part's first child follows zSize; its width and height stay fixed.
    /// </summary>
    public void SetSize(float zSize)
    {
        foreach(TrunkPartBehaviour tpb in trunkParts)
        {
            tpb.transform.GetChild(0).localScale = new Vector3(1.552f, 0.6f, zSize);
        }
    }

    void Update()
    {
        // Moves along the log's local right axis. With maxColumns 9, a log heading right gains 5
        // units/s of speed each second past x 10 and is recycled past x 15; a log heading left
        // does the same past -1 and -6.
        transform.Translate(Vector3.right * dir * vel * Time.deltaTime);   

        if(dir > 0)
        {
            if(transform.position.x > TerrainBuilder.instance.maxColumns+1)
                vel += Time.deltaTime * 5;
            if(transform.position.x > (TerrainBuilder.instance.maxColumns+6))
            {
                BeforeRecycle(true);
            }
        }
        else
        {
            if(transform.position.x < -1)
                vel += Time.deltaTime * 5;
            if(transform.position.x < -6)
            {
                BeforeRecycle(true);
            }
        }
    }

    public void BeforeRecycle(bool local)
    {
        // Only with local set is the log taken out of tCreator's list.
        if(local)
            tCreator.DeleteFromList(this);

        // Zombies riding this log are removed before it returns to the pool. The loop walks
        // backwards, as RemoveZombie shrinks currentZombies.
        for(int i = ZombieManager.instance.currentZombies.Count - 1; i >= 0; i--)
        {
            ZombieBehaviour zb = ZombieManager.instance.currentZombies[i];
            if(zb.currentTrunkPart != null && zb.currentTrunkPart.parentBehaviour == this)
            {
                zb.RemoveZombie();
            }
        }

        foreach(TrunkPartBehaviour tpb in trunkParts)
        {
            // Clearing currentCube keeps a reused log from matching old cells in
            // GetFinishPosition.
            tpb.currentCube = null;
        }
        GetComponent<PoolItem>().Recycle();
    }

    /// <summary>
    /// Linear scan in which ties keep the earlier part; trunkParts must not be empty, since index 0
    /// seeds the search.
    /// </summary>
    public TrunkPartBehaviour GetNearestPart(Vector3 position)
    {
        TrunkPartBehaviour nearest = trunkParts[0];
        foreach(TrunkPartBehaviour tpb in trunkParts)
        {
            if(Vector3.Distance(position, tpb.transform.position) < Vector3.Distance(position, nearest.transform.position))
            {
                nearest = tpb;
            }
        }

        return nearest;
    }

    /// <summary>
    /// Reads the player's current part and, when a neighbour exists at localIndex + dir, makes it
    /// the player's part as a side effect; localIndex must match the part's position in trunkParts.
    /// Example: on index 2 of 3 parts with dir 1, index 3 is out of range and the call returns
    /// false.
    /// </summary>
    public bool CanMoveInsideTrunk(int dir)
    {        
        int currentIndex = CrossyController.instance.currentTrunkPart.localIndex;
        int nextIndex = currentIndex + dir;

        if(nextIndex >= 0 && nextIndex < trunkParts.Count)
        {
            CrossyController.instance.currentTrunkPart = trunkParts[nextIndex];
            return true;
        }

        return false;
    }

    /// <summary>
    /// Same step for a zombie, updating its currentTrunkPart instead of the player's.
    /// </summary>
    public bool CanMoveInsideTrunk(int dir, ZombieBehaviour cb)
    {
        
        int currentIndex = cb.currentTrunkPart.localIndex;
        int nextIndex = currentIndex + dir;

        if(nextIndex >= 0 && nextIndex < trunkParts.Count)
        {
            cb.currentTrunkPart = trunkParts[nextIndex];
            return true;
        }

        return false;

    }
    
    /// <summary>
    /// Returns the position of the part linked to this cell, or Vector3.zero when no part is.
    /// </summary>
    public Vector3 GetFinishPosition(CubeObjectInfo incomingCharacter)
    {
        foreach(TrunkPartBehaviour tpb in trunkParts)
        {
            if(tpb.currentCube == incomingCharacter)
            {
                return tpb.transform.position;
            }
        }

        return Vector3.zero;
    }

    /// <summary>
    /// One selected market item id picks trunkAnimation2; every other selection plays
    /// trunkAnimation on the first child.
    /// </summary>
    public void AnimateTrunk()
    {
        
        if( MarketController.instance.selectedItem.id == 28 )
            transform.GetChild(0).GetComponent<Animation>().Play("trunkAnimation2");
        else
            transform.GetChild(0).GetComponent<Animation>().Play("trunkAnimation");
    }
}
