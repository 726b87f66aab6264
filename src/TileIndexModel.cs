/// <summary>
/// Plain holder of three integers, an id, a tile id and a tile type, each written and read through
/// its own setter and getter with no checks.
/// </summary>
public class TileIndexModel {
	private int id;
	private int tileId;
	private int tileType;

	public TileIndexModel (){
	}
	
	public int getId(){
		return this.id;
	}
	
	public void setId(int outTileType){
		this.id = outTileType;
	}

	public int getTileId(){
		return this.tileId;
	}
	
	public void setTileId(int outTileType){
		this.tileId = outTileType;
	}

	public int getTileType(){
		return this.tileType;
	}
	
	public void setTileType(int outTileType){
		this.tileType = outTileType;
	}
}
