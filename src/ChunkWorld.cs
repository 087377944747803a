using UnityEngine;
using System.Collections;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

/// <summary>
/// One 64×64 grid of ship blocks; cell = (pos+62)/4. saveKey is this grid's flag key ("ship" for
/// tiles, "wall" for walls); the cells are saved under saveKey+"x,y" and saveKey+"sx,y".
/// </summary>
public class ChunkWorld : MonoBehaviour {

	public string saveKey;

	public int[,] grid = new int[64,64];
	public int[,] gridSpecial = new int[64,64];

	GameObject[,] tiles = new GameObject[64,64];

	void Start(){
		if(PlayerPrefs.GetInt(saveKey) == 1){
			for(int x = 0; x < 64; x++){
				for(int y = 0; y < 64; y++){
					grid[x,y] = PlayerPrefs.GetInt(saveKey+x+","+y);
					gridSpecial[x,y] = PlayerPrefs.GetInt(saveKey+"s"+x+","+y);
					if(grid[x,y] != 0)
						ShowTile(x, y, grid[x,y]);
					else if(gridSpecial[x,y] != 0)
						ShowTile(x, y, gridSpecial[x,y]);
				}
			}
		}
	}

	public void SaveShip(){
		for(int x = 0; x < 64; x++){
			for(int y = 0; y < 64; y++){
				PlayerPrefs.SetInt(saveKey+x+","+y, grid[x,y]);
				PlayerPrefs.SetInt(saveKey+"s"+x+","+y, gridSpecial[x,y]);
			}
		}
		PlayerPrefs.SetInt(saveKey, 1);
	}

	void PlaceTile(int[] a){
		int x = (a[0]+62)/4;
		int y = (a[1]+62)/4;
		grid[x,y] = a[2];
		ShowTile(x, y, a[2]);
	}

	void PlaceTileSpecial(int[] a){
		int x = (a[0]+62)/4;
		int y = (a[1]+62)/4;
		gridSpecial[x,y] = a[2];
		ShowTile(x, y, a[2]);
	}

	void DestroyTile(int[] a){
		int x = (a[0]+62)/4;
		int y = (a[1]+62)/4;
		grid[x,y] = 0;
		HideTile(x, y);
	}

	void DestroyTileSpecial(int[] a){
		int x = (a[0]+62)/4;
		int y = (a[1]+62)/4;
		gridSpecial[x,y] = 0;
		HideTile(x, y);
	}

	/// <summary>
	/// Same look as the build-mode hover sprite (GameScript.UseItemFinal): ids 2100–2199 and 2400
	/// up use their own "construct/c<id>" material, the rest a quarter of the spritesheet, and
	/// walls (2200–2299) sit 2 units further back.
	/// </summary>
	void ShowTile(int x, int y, int id){
		HideTile(x, y);
		float z = (id >= 2200 && id < 2300) ? 2f : 0f;
		GameObject go = (GameObject)Instantiate(Resources.Load("construct"), new Vector3(x*4-62, y*4-62, z), Quaternion.identity);
		Renderer rend = go.GetComponent<Renderer>();
		if((id >= 2100 && id < 2200) || id >= 2400){
			rend.material = (Material)Resources.Load("construct/c" + id);
			rend.material.mainTextureScale = new Vector2(1f, 1f);
		}
		else{
			rend.material = (Material)Resources.Load("construct/spritesheet");
			rend.material.mainTextureScale = new Vector2(0.25f, 0.25f);
			rend.material.mainTextureOffset = GetOffset(id);
		}
		tiles[x,y] = go;
	}

	void HideTile(int x, int y){
		if(tiles[x,y]){
			Destroy(tiles[x,y]);
			tiles[x,y] = null;
		}
	}

	Vector2 GetOffset(int id){
		switch(id){
		case 2001:
			return new Vector2(.25f, 0.25f);
		case 2002:
			return new Vector2(.5f, 0f);
		case 2200:
			return new Vector2(0.25f, 0f);
		}
		return new Vector2(0f, 0f);
	}
}
