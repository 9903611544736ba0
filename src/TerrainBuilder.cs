/*
 * Builds and scrolls an endless strip of terrain rows ahead of the main camera, using pooled
 * objects throughout. Start calls CreateCubesBase, which lays five street parts and then maxRows
 * rows of cells. Each row takes the type of the oldest terrain part that still has rows to fill.
 * After that, every change in the camera's truncated z makes Update recycle the oldest row in
 * cubeList, append a new one at lastFarZ and recycle fences and buildings left behind. RecycleRow
 * also asks CreateRandomTerrainPart for a new ground piece at lastBuildZ while 25 or fewer rows
 * are pending, and drops the oldest part once its rows run out.
 */
using UnityEngine;
using System.Collections.Generic;

public class TerrainBuilder : MonoBehaviour
{
	/// <summary>
	/// Singleton set in Awake; TerrainPart and TrunkBehaviour reach the builder's lists and
	/// counters through it.
	/// </summary>
	public static TerrainBuilder instance;
    [SerializeField]
	public List<RowCubeInfo> cubeList;
    [SerializeField]
    public List<TerrainPart> currentTerrainParts;

	public int maxColumns; 
	/// <summary>
	/// Number of rows kept alive; the rowIndex loop in RecycleRow reads exactly this many entries
	/// of cubeList.
	/// </summary>
	public int maxRows;

	public AnimationCurve railsDificultyOverPlayTime;
	public AnimationCurve waterDificultyOverPlayTime;

	public string[] mountainPrefabNames;

	/// <summary>
	/// z of the next row of cells to spawn; each built row advances it by one.
	/// </summary>
	public int lastFarZ;

	public float recycleTimer;
	public float recycleInterval;

	public float trunksPercent;
	public float groundDetailsPercent;
	public float treesPercent;
	public float waterPorcentage;

	public bool builderEnabled;

	private float beforeDir;
	/// <summary>
	/// z where the next ground piece starts; each new part advances it by its totalRows, so pieces
	/// sit end to end.
	/// </summary>
	public int lastBuildZ;

	/// <summary>
	/// Last truncated camera z. Update compares against it to detect a new row, and CheckBuildings
	/// uses it as the recycle line.
	/// </summary>
	public int lastCamZ;

	/// <summary>
	/// Set at the end of CreateCubesBase, so Update does nothing until the first rows exist.
	/// </summary>
	public bool canCreate;

	public GameObject vehicleCreatorPrefab;

	public GameObject estampidaCreatorPrefab;

	public GameObject riverPrefab;

	public GameObject trunkCreatorPrefab;

	public AnimationCurve trunksVelocityOverPlayTime;

	public enum terrainPartTypes
	{
		road,
		street,
		garden,
		river
	}

	/// <summary>
	/// Fences, city buildings and garden houses. No TerrainPart holds these; CheckBuildings returns
	/// them to the pool once they fall behind the camera.
	/// </summary>
	public List<GameObject> buildings;

	public int constructionIndex;

	public TerrainPart currentPart; 

	public Mesh vallaCiudad;
	public Mesh vallaJardin;

	void Awake() 
	{
		// Set in Awake so other components can already use instance in their Start methods.
		instance = this;
	}

	// Use this for initialization
	void Start () 
	{
		// The list must exist before CreateCubesBase, whose CreateStartTerrainParts clears and
		// fills it.
		currentTerrainParts = new List<TerrainPart>();
	    CreateCubesBase();

        // Login runs by name half a second later, so renaming the method means updating this
        // string too.
        Invoke("Login", 0.5f);
	}

    private void Login()
    {
        Debug.Log("Login_TerainBuilder");

        SocialManager.instance.LoginGPlay();
    }

    public void StartGame()
    {
        // Update gates on canCreate, not on this flag.
        builderEnabled = true;
    }

	void CheckBuildings()
	{
		//CHECA SI LAS VALLAS Y LOS VISTELES SE HAN QUEDADO ATRAS Y SE RECICLAN
		for(int i = buildings.Count -1; i >= 0; i--)
		{
			// Walking backwards keeps RemoveAt from shifting entries not yet visited. The 5-unit
			// margin means an object at z 10 goes back to the pool once lastCamZ reaches 16.
			if(buildings[i].transform.position.z +5 < lastCamZ)
			{
				buildings[i].GetComponent<PoolItem>().Recycle();
				buildings.RemoveAt(i);
			}
		}
	}

	// Update is called once per frame
	void Update () {

		if(!canCreate )
			return;
	
		// The camera z is truncated toward zero, so any change in its integer part, however large,
		// recycles and builds exactly one row. The recycle comes first, so cubeList still holds
		// maxRows rows when RecycleRow renumbers them.
		if((int)Camera.main.transform.position.z != lastCamZ) //cambiamos de fila =D
		{
			lastCamZ = (int)Camera.main.transform.position.z; 


			RecycleRow ();
			CreateNewRow();  
			CheckBuildings();
		} 
	}

	void CreateCubesBase()
	{
        WeatherController.instance.OnStartGame();
		// Start parts must exist before rows are filled, since each row takes its type from them;
		// this also leaves lastBuildZ at 20.
		CreateStartTerrainParts();
		cubeList = new List<RowCubeInfo>();

		for(int i = 0; i < maxRows; i++)
		{
			RowCubeInfo rowInfo = GetRandomRowInfo();
			cubeList.Add(rowInfo);

			// Searching from the end picks the oldest part with unbuilt rows. With five 4-row
			// street parts, rows 0 to 3 come from the last entry, rows 4 to 7 from the one before,
			// and so on. If no part has rows left, the row keeps its default type.
			for(int t = currentTerrainParts.Count -1; t >= 0; t--)
			{
				if(currentTerrainParts[t].builtRows < currentTerrainParts[t].totalRows)
				{
					currentTerrainParts[t].builtRows ++;
					rowInfo.tpType = currentTerrainParts[t].terrainPartType;
					break;
				}
			}

			// Cells sit at x = j and z = lastFarZ. For example, lastFarZ 0 and maxColumns 9 give
			// cells at x 0 to 8 on z 0.
			for(int j = 0; j < maxColumns; j++)
			{
                CubeObjectInfo ci = PrepareCubeInfo(rowInfo, i, j);
				cubeList[i].rowCubesList.Add(ci);
			}
			lastFarZ ++;
		}

		canCreate = true;



		// Recorded after building, so the first Update sees no row change unless the camera has
		// moved.
		lastCamZ = (int)Camera.main.transform.position.z; 
        GameController.instance.ShowLoading(false);
	}

    /// <summary>
    /// Spawns a pooled cell at column j of row lastFarZ and resets its state to free, so a reused
    /// cell keeps nothing from its last row. The argument i is only stored as rowIndex while the
    /// position comes from lastFarZ, so callers must advance lastFarZ after each row.
    /// </summary>
    public CubeObjectInfo PrepareCubeInfo(RowCubeInfo ri, int i, int j)
    {
        PoolItem cubeItem = PoolManager.Spawn("cubeInfo");
        CubeObjectInfo ci = cubeItem.GetComponent<CubeObjectInfo>();
        cubeItem.trans.position = new Vector3( j, 0, lastFarZ);

        ci.state = CubeObjectInfo.cubeStates.free;
        ci.rowIndex = i;
        ci.columnIndex = j;
        ci.direction = ri.direction;
        ci.terrainPartType = ri.tpType;
        ci.OnCreated();

        return ci;
    }

	/// <summary>
	/// Appends one row at lastFarZ, filled from the oldest terrain part with unbuilt rows. That
	/// part's OnRespectiveRowCreated raises builtRows, which moves later rows on to the next part
	/// once this one is full.
	/// </summary>
	public void CreateNewRow() //crear nila nueva fila hacia delante
	{
		RowCubeInfo rowInfo = GetRandomRowInfo();

		cubeList.Add(rowInfo); //añadir esta nueva info a la lista

		for(int t = currentTerrainParts.Count -1; t >= 0; t--)
		{
			if(currentTerrainParts[t].builtRows < currentTerrainParts[t].totalRows)
			{
				rowInfo.tpType = currentTerrainParts[t].terrainPartType;


				for(int j = 0; j < maxColumns; j++) //crear bloques de la misma fila
				{
                    // The row was already appended, so its index is cubeList.Count - 1.
                    CubeObjectInfo ci = PrepareCubeInfo(rowInfo, cubeList.Count - 1, j);
					cubeList[cubeList.Count - 1].rowCubesList.Add(ci);
				}

				DiamondsController.instance.OnNewLineCreated(rowInfo);
				currentTerrainParts[t].OnRespectiveRowCreated(rowInfo);

				lastFarZ ++;
				return;
			}
		}
	}

    /// <summary>
    /// Removes the oldest row. Zombies standing on its cells, any obstacle on a cell, the cells
    /// themselves and the row's vc and tc objects all go back to the pool.
    /// </summary>
    public void RecycleRow()
    {
        foreach (CubeObjectInfo ci in cubeList[0].rowCubesList)
        {
            //primero eliminamos los zombies en esta celda
            for (int i = ZombieManager.instance.currentZombies.Count - 1; i >= 0; i--)
            {
                ZombieBehaviour zb = ZombieManager.instance.currentZombies[i];
                if (zb.currentBlockInfo == ci)
                {
                    zb.RemoveZombie();
                }
            }

            //eliminamos la celda y si hay obstáculo también
            ci.Recycle();
            if (ci.state == CubeObjectInfo.cubeStates.obstacle)
            {
                // An obstacle cell also holds a pooled object in objeto, which is returned along
                // with the cell.
                ci.objeto.GetComponent<PoolItem>().Recycle();
            }

            ci.GetComponent<PoolItem>().Recycle();
        }

        // Runs before cubeList.RemoveAt(0), so every row shifts down one: the row at index 1 gets
        // rowIndex 0, which matches its list position after the removal.
        for (int i = 0; i < maxRows; i++)
        {
            for (int j = 0; j < maxColumns; j++)
            {
                cubeList[i].rowCubesList[j].rowIndex--;
            }
        }
		if(cubeList[0].vc!=null)
			cubeList[0].vc.GetComponent<PoolItem>().Recycle();

		if(cubeList[0].tc!=null)
			cubeList[0].tc.GetComponent<PoolItem>().Recycle();


        cubeList.RemoveAt(0);

        //Aqui incluimos check de TerrainParts
        CreateRandomTerrainPart();

        // The oldest part loses one pending row for each recycled row. At zero, its ground piece
        // and details are recycled and it leaves the list. For example, a 3-row garden at the back
        // goes 3, 2, 1, 0 over three recycles.
        currentTerrainParts[currentTerrainParts.Count - 1].numRows--;
        if (currentTerrainParts[currentTerrainParts.Count - 1].numRows == 0)
        {
            currentTerrainParts[currentTerrainParts.Count - 1].RecyclePart();

            currentTerrainParts.RemoveAt(currentTerrainParts.Count - 1);
        }
    }

	/// <summary>
	/// Tears down the current run and rebuilds from z 0. Cells are recycled, zombies cleared, the
	/// buildings list replaced with an empty one and the pool recycled; then CreateCubesBase lays
	/// fresh start parts and rows.
	/// </summary>
	public void ResetTerrain()
	{
		lastFarZ = 0;
		//limpiamos el terreno y los obstaculos
		foreach(RowCubeInfo rci in cubeList)
		{
			foreach(CubeObjectInfo ci in rci.rowCubesList)
			{
				ci.Recycle();
			}
		}

		ZombieManager.instance.RecycleZombies();

		buildings = new List<GameObject>();

		PoolManager.RecicleAll();

		CreateCubesBase();

	}

	/// <summary>
	/// Chooses only the flow direction; the caller sets tpType afterwards. A row that follows a
	/// river row flows opposite to it, while a row after any other type picks -1 or 1 with even
	/// odds. With an empty cubeList, as for the first row, the direction keeps RowCubeInfo's
	/// default.
	/// </summary>
	public RowCubeInfo GetRandomRowInfo()
	{
		RowCubeInfo rowInfo = new RowCubeInfo();

		if(cubeList.Count > 0)
		{
			RowCubeInfo rowFrom = cubeList[cubeList.Count -1];

			if(rowFrom.tpType == terrainPartTypes.river)
			{
				rowInfo.direction = -rowFrom.direction;
			}
			else
			{
				if(Random.value > 0.5f)
					rowInfo.direction = -1;
				else
					rowInfo.direction = 1;
			}
		}

		return rowInfo;
	}


	/// <summary>
	/// Adds one ground piece at lastBuildZ, its type and length chosen by a coin flip and by the
	/// type of the newest part at index 0, so the list must not be empty. Integer Random.Range
	/// excludes its upper bound, so Range(1, 3) yields 1 or 2 rows. Every street branch ends with a
	/// 0.6 test, so street lengths are always 1 or 4.
	/// </summary>
	public void CreateRandomTerrainPart()
	{
		//ANALIZA EL TOTAL DE ESPACIO QUE AL MENOS DEBE DEJAR SIEMPRE EN PANTALLA Y CREA UN NUEVO COMPLEXPARENT
		//DE MANERA ALEATORIA

        int totalParts = 0;

        // Rows still standing or to be built; rows of the oldest part that have scrolled away no
        // longer count, or a long garden at the back would stop new parts with none left to build.
        foreach(TerrainPart tp in currentTerrainParts)
        {
            totalParts += tp.numRows;
        }



        //no crear más si ya tenemos en enta de 25 positivo
        if (totalParts > 25)
            return;


        TerrainPart newPart = new TerrainPart();
        // First coin flip: the new part starts as a 1 or 2-row road. After a garden it becomes a
        // street or a 1 to 3-row garden. After a river it becomes a 1-row river with chance 0.6,
        // otherwise a garden. After a 2-row road it is another 2-row road, after a shorter road a
        // street, and after a street it stays a road.
        if(Random.value > 0.5f)
        {
            newPart.terrainPartType = terrainPartTypes.road;
            newPart.totalRows = Random.Range(1, 3);

            if (currentTerrainParts[0].terrainPartType == terrainPartTypes.garden)
            {
                if (Random.value > 0.5f)
                {
                    newPart.terrainPartType = terrainPartTypes.street;
                    newPart.totalRows = Random.Range(2, 4);

                    if (Random.value > 0.6f)
                        newPart.totalRows = 4;
                    else
                        newPart.totalRows = 1;

                }
                else
                {
                    newPart.terrainPartType = terrainPartTypes.garden;
                    newPart.totalRows = Random.Range(1, 4);
                }
            }
            else if (currentTerrainParts[0].terrainPartType == terrainPartTypes.river)
            {
                if (Random.value > 0.4f)
                {
                    newPart.terrainPartType = terrainPartTypes.river;
                    newPart.totalRows = 1;
                }
                else
                {
                    newPart.terrainPartType = terrainPartTypes.garden;
                    newPart.totalRows = Random.Range(1, 4);
                }
            }
            else if (currentTerrainParts[0].terrainPartType == terrainPartTypes.road)
            {
                if (currentTerrainParts[0].totalRows == 2)
                {
                    newPart.totalRows = 2;
                }
                else
                {
                    newPart.terrainPartType = terrainPartTypes.street;
                    newPart.totalRows = Random.Range(1, 4);

                    if (Random.value > 0.6f)
                        newPart.totalRows = 4;
                    else
                        newPart.totalRows = 1;
                }
            }
        }
        else
        {
            // Second branch: after a river, the same river-or-garden choice. After a garden, a
            // 1-row river with chance 0.3, otherwise a 2 to 4-row garden. After a road, a street.
            // After a street, a street or a 1 to 7-row garden with even odds.
            if (currentTerrainParts[0].terrainPartType == terrainPartTypes.river)
            {
                if (Random.value > 0.4f)
                {
                    newPart.terrainPartType = terrainPartTypes.river;
                    newPart.totalRows = 1;
                }
                else
                {
                    newPart.terrainPartType = terrainPartTypes.garden;
                    newPart.totalRows = Random.Range(1, 4);
                }
            }
            else if (currentTerrainParts[0].terrainPartType == terrainPartTypes.garden)
            {
                if (Random.value > 0.7f)
                {
                    newPart.terrainPartType = terrainPartTypes.river;
                    newPart.totalRows = 1;
                }
                else
                {
                    newPart.terrainPartType = terrainPartTypes.garden;
                    newPart.totalRows = Random.Range(2, 5);
                }
                

            }
            else if (currentTerrainParts[0].terrainPartType == terrainPartTypes.road)
            {
                newPart.terrainPartType = terrainPartTypes.street;
                newPart.totalRows = Random.Range(1, 4);

                if (Random.value > 0.6f)
                    newPart.totalRows = 1;
                else
                    newPart.totalRows = 4;
            }
            else if (currentTerrainParts[0].terrainPartType == terrainPartTypes.street)
            {
                if (Random.value > 0.5f)
                {
					newPart.terrainPartType = terrainPartTypes.street;
                    newPart.totalRows = Random.Range(2, 5);

                    if (Random.value > 0.6f)
                        newPart.totalRows = 1;
                    else
                        newPart.totalRows = 4;
                }
                else
                {
                    newPart.terrainPartType = terrainPartTypes.garden;
                    newPart.totalRows = Random.Range(1, 8);
                }
            }
            else if (Random.value > 0.5f)
            {
                newPart.terrainPartType = terrainPartTypes.street;
                newPart.totalRows = Random.Range(2, 5);

                if (Random.value > 0.6f)
                    newPart.totalRows = 1;
                else
                    newPart.totalRows = 4;
            }
            else
            {
                newPart.terrainPartType = terrainPartTypes.garden;
                newPart.totalRows = Random.Range(1, 8);
            }
        }



        // Each piece is 18 wide and totalRows deep, centred so it covers whole rows: a 4-row
        // street at lastBuildZ 8 is centred at z 9.5 and spans rows 8 to 11. The texture scale
        // copies the piece size, so the material tiles once per unit.
        switch (newPart.terrainPartType)
        {
            case terrainPartTypes.street:
                PoolItem workingPiece = PoolManager.Spawn("street");
			workingPiece.trans.localScale = new Vector3(18 , 1, newPart.totalRows);
                workingPiece.trans.position = new Vector3(4, 0, lastBuildZ + newPart.totalRows/2.0f-0.5f);
                workingPiece.gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(workingPiece.trans.localScale.x, workingPiece.trans.localScale.z);
				newPart.objectReference = workingPiece.gameObject;
				newPart.buildZ = lastBuildZ;

				currentTerrainParts.Insert(0, newPart);

				// Only 4-row streets get buildings on both sides; 1-row streets get a fence pair
				// instead.
				if(newPart.totalRows == 4)
				{
					CreateBuilding(newPart.buildZ);
				}
				else
				{
					CreateValla(newPart.buildZ, newPart.terrainPartType);
				}

				lastBuildZ += newPart.totalRows;
			break;

            case terrainPartTypes.road:
                workingPiece = PoolManager.Spawn("road1");
			workingPiece.trans.localScale = new Vector3(18 , 0.85f, newPart.totalRows);
                workingPiece.trans.position = new Vector3(4, 0, lastBuildZ + newPart.totalRows / 2.0f - 0.5f);
                workingPiece.gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(workingPiece.trans.localScale.x, workingPiece.trans.localScale.z);
				newPart.objectReference = workingPiece.gameObject;

				currentTerrainParts.Insert(0, newPart);

				// A road of two or more rows gets a lane line at lastBuildZ + 0.5, between its
				// first two rows. Since newPart is already at index 0, currentTerrainParts[1] is
				// the previous part; if that is also a road, a second line at lastBuildZ - 0.5
				// marks the border. Lines go into terrainPartDetails, so RecyclePart returns them.
				if(newPart.totalRows >= 2)
				{
					PoolItem line = PoolManager.Spawn("linePrefab");
					line.trans.position = new Vector3(4, 0.44f, lastBuildZ + 0.5f);

					newPart.terrainPartDetails.Add(line.trans);

					if(currentTerrainParts[1].terrainPartType == terrainPartTypes.road)
					{
						PoolItem line2 = PoolManager.Spawn("linePrefab");
						newPart.terrainPartDetails.Add(line2.trans);

						line2.trans.position = new Vector3(4, 0.44f, lastBuildZ -0.5f); 
					}
				}

				lastBuildZ += newPart.totalRows;
			break;
            case terrainPartTypes.garden:
                workingPiece = PoolManager.Spawn("garden");
			workingPiece.trans.localScale = new Vector3(18 , 1.2f, newPart.totalRows);
                workingPiece.trans.position = new Vector3(4, 0, lastBuildZ +  newPart.totalRows / 2.0f - 0.5f);
                workingPiece.gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(workingPiece.trans.localScale.x, workingPiece.trans.localScale.z);
				newPart.objectReference = workingPiece.gameObject;

				currentTerrainParts.Insert(0, newPart);
				// buildZ is read before lastBuildZ advances, so the fences land on each of the
				// garden's rows, from buildZ to buildZ + totalRows - 1.
				newPart.buildZ = lastBuildZ; 
				lastBuildZ += newPart.totalRows;
				

				for (int i = 0; i < newPart.totalRows; i++ )
				{
					CreateValla(newPart.buildZ + i, newPart.terrainPartType);
				}
			break;
            case terrainPartTypes.river:
                workingPiece = PoolManager.Spawn("river");
			workingPiece.trans.localScale = new Vector3(18 , 0.8f, newPart.totalRows);
                workingPiece.trans.position = new Vector3(4, 0, lastBuildZ +  newPart.totalRows / 2.0f - 0.5f);
                workingPiece.gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(workingPiece.trans.localScale.x, workingPiece.trans.localScale.z);
				newPart.objectReference = workingPiece.gameObject;

				currentTerrainParts.Insert(0, newPart);


				lastBuildZ += newPart.totalRows;
			break;
        }

        //prepare adds everything the row inneed for it's animations and graphics
        newPart.Configure();
			
	}

	/// <summary>
	/// Resets lastBuildZ and lays five 4-row street parts from z 0 to 20, each with a building
	/// pair. Inserting at index 0 leaves the part at z 16 first and the one at z 0 last, so rows
	/// are filled and recycled from z 0 upwards. These pieces sit at x 3, while later pieces use x
	/// 4.
	/// </summary>
	public void CreateStartTerrainParts()
	{
		lastBuildZ = 0;
		currentTerrainParts.Clear();

		for(int i = 0; i < 5; i++)
		{
			TerrainPart newPart = new TerrainPart();
			newPart.terrainPartType = terrainPartTypes.street;
			newPart.totalRows = 4;

			switch (newPart.terrainPartType)
			{
			case terrainPartTypes.street:
				PoolItem workingPiece = PoolManager.Spawn("street");
				workingPiece.trans.localScale = new Vector3(18 , 1, newPart.totalRows);
				workingPiece.trans.position = new Vector3(3, 0, lastBuildZ + newPart.totalRows/2.0f-0.5f);
				workingPiece.gameObject.GetComponent<Renderer>().material.mainTextureScale = new Vector2(workingPiece.trans.localScale.x, workingPiece.trans.localScale.z);
				newPart.objectReference = workingPiece.gameObject;
				newPart.buildZ = lastBuildZ;

				currentTerrainParts.Insert(0, newPart);

				if(newPart.totalRows == 4)
				{
					CreateBuilding(newPart.buildZ);
				}

				lastBuildZ += newPart.totalRows;
				break;
			}
				//prepare adds everything the row inneed for it's animations and graphics
			newPart.Configure();
		}
	}
		
	/// <summary>
	/// Places a fence pair on row buildZ, at x -0.5 and 8.8, both turned 90 degrees. Both come from
	/// the vallaCiudad pool and get the garden or city mesh set on every spawn, so a reused fence
	/// never keeps the other look. Both are added to buildings for CheckBuildings to recycle.
	/// </summary>
	public void CreateValla(float buildZ, terrainPartTypes tpType)
	{
		Transform vallaTransformP1 = PoolManager.Spawn("vallaCiudad").trans;
		vallaTransformP1.position = new Vector3(-0.5f, 0.5f, buildZ);
		vallaTransformP1.eulerAngles = new Vector3(0,90,0);
		buildings.Add(vallaTransformP1.gameObject);
		if(tpType == terrainPartTypes.garden)
		{
			vallaTransformP1.GetComponent<MeshFilter>().mesh = vallaJardin;
		}
		else
		{
			vallaTransformP1.GetComponent<MeshFilter>().mesh = vallaCiudad;
		}

		Transform vallaTransformP2 = PoolManager.Spawn("vallaCiudad").trans;
		vallaTransformP2.position = new Vector3(8.8f, 0.5f, buildZ);
		vallaTransformP2.eulerAngles = new Vector3(0,90,0);
		buildings.Add(vallaTransformP2.gameObject);

		if(tpType == terrainPartTypes.garden)
		{
			vallaTransformP2.GetComponent<MeshFilter>().mesh = vallaJardin;
		}
		else
		{
			vallaTransformP2.GetComponent<MeshFilter>().mesh = vallaCiudad;
		}
	}


	/// <summary>
	/// Places one building on each side of a 4-row street, at x -2.5 and 10.8 and z buildZ + 1.7.
	/// They are turned in opposite directions, each with a random street mesh, and tracked in
	/// buildings for recycling.
	/// </summary>
	public void CreateBuilding(float buildZ)
	{

		Transform buildingTransformP1 = PoolManager.Spawn("building1").trans;

		buildingTransformP1.position = new Vector3(-2.5f, 0.5f, buildZ + 1.7f);
		buildingTransformP1.eulerAngles = new Vector3(0,-90,0);
		buildings.Add(buildingTransformP1.gameObject);
		buildingTransformP1.GetComponent<RandomMeshComponent>().RandomizeMesh(terrainPartTypes.street);

		Transform buildingTransformP2 = PoolManager.Spawn("building1").trans;
		buildingTransformP2.position = new Vector3(10.8f, 0.5f, buildZ+1.7f);
		buildingTransformP2.eulerAngles = new Vector3(0,90,0);
		buildings.Add(buildingTransformP2.gameObject);
		buildingTransformP2.GetComponent<RandomMeshComponent>().RandomizeMesh(terrainPartTypes.street);
	}
}
