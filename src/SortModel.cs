/// <summary>
/// Pairs an id with a weight for the weighted random pick in TileSortModel.getTileId.
/// </summary>
public class SortModel {

	private int id;
	private int weight;

	public SortModel (){
	}

	public void setId(int id){
		this.id = id;
	}
	public int getId(){
		return this.id;
	}

	public void setWeight(int weight){
		this.weight = weight;
	}
	public int getWeight(){
		return this.weight;
	}

}
