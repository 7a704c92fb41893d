/*
 * Drops cubes onto a 5x5 grid, choosing cells by weight: block_position holds one weight per cell,
 * each starting at correction, and sum_number tracks their total. Every limitTime seconds Update
 * calls creatBlock. That method picks a cell through select_block, which lowers the cell's weight,
 * spawns a scaled cube at blockPos with a fallBlock, and adds a tall shadow child through
 * creatkage. When the total weight falls below correction + resetBias, every cell gains correction
 * - 1. Subclasses change the spawning by overriding initialize, updateFunction, creatBlock and
 * creatBlock2.
 */
using UnityEngine;
using System.Collections.Generic;

public class blockControlBase : MonoBehaviour {
	//横の大きさ
	public const float blockWidth = 3;
	//縦の大きさ
	public const float blockHeight = 3;
	//リセットされる数
	public int resetBias;

	//合計
	public int sum_number=0 ;
	//合計２
	public int sum =0;
	//時間経たす用の変数
	public float countTime=0;

	public Vector3[,] blockPos = new Vector3[5,5];
	//返還される数
	public int correction= 10; 
	//各の数字が減るときの数
	public int bias = 2; 
	//初期時の数値
	public int[,] block_position = new int[5,5];

	public float fallTop = 50;
	public List<fallBlock> fbs = new List<fallBlock>();

	public float limitTime = 1;
	// Use this for initialization
	void Start () 
	{
		if (GameObject.Find ("AdMobManager") != null)
			Destroy (GameObject.Find ("AdMobManager"));
		gameover.stage = Application.loadedLevelName;
		for(int i=0; i<5; i++){
			for(int j=0; j<5; j++){
				block_position[i, j] = correction;
				sum_number+=correction;
			}
		}
		for(int i = 0; i < 5; i++)
		{
			for(int j = 0; j < 5; j ++)
			{
				// Cells are centred around the origin: index 0 gives -6 and index 4 gives 6, in
				// steps of blockWidth.
				blockPos[i,j] = new Vector3( i*blockWidth-(blockWidth*2),fallTop,j*blockWidth-(blockWidth*2));
			}
			
		}

		// Runs after both grids are filled, so overrides can read weights and positions.
		initialize ();


	}
	public virtual void initialize()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		countTime +=Time.deltaTime;
		if(countTime > limitTime){
			countTime = 0;
			creatBlock ();
			
			//リセット
			if(sum_number < correction +resetBias)
			{
				for(int i=0; i<5; i++){
					for(int j=0; j<5; j++){
						block_position[i, j] += correction-1;
						sum_number += correction-1;
					}
				}
			}
		}
		updateFunction ();
	}

	public virtual void updateFunction()
	{

	}
	//数字をランダムで返還する
	public Vector2 select_block(){
		// In four cases out of five (ram_x 0 to 3), the cells are walked while their weights are
		// summed, and the first cell whose running sum reaches ram_y is taken; with all weights 10
		// and ram_y 15, this gives (0,1).
		int ram_y = Random.Range (0, sum_number);
		int ram_x = Random.Range (0, 5);
		sum = 0;
		
		Vector2 point = Vector2.zero;
		if(ram_x < 4)
		{
			for (int i = 0; i < 5; i ++) {
				for (int j = 0; j < 5; j ++) {
					sum += block_position[i,j] ;
					if(ram_y <= sum){
						point.Set(i,j);
						//所持してる数より減らし
						block_position[i,j] -= bias;
						//変換できる数より減らし
						sum_number -= bias;
						return point;
					}
				}
			}
		}
		else{
			// In the fifth case the cell with the largest weight is taken; because of <=, ties go
			// to the last such cell in scan order.
			ram_y = block_position[0,0];
			for(int i = 0; i < 5; i ++){
				for(int j = 0; j < 5; j++){
					if(ram_y <= block_position[i,j])
					{
						ram_y = block_position[i,j];
						point.Set(i,j);
					}
				}
			}
		}
		// The max-weight branch ends here and subtracts a fixed 2 instead of bias.
		block_position[(int)point.x,(int)point.y] -= 2;
		sum_number -= 2;
		return point;
	}

	//指定されたポジションにブロックを生成する
	//y,x座標

	//createBlockを呼び出せば必ずスタートする
	public virtual void creatBlock()
	{
		Vector2 block = select_block ();
		GameObject true_block = GameObject.CreatePrimitive(PrimitiveType.Cube);
		setCubePos (true_block, (int)block.x, (int)block.y);
		true_block.AddComponent<Rigidbody> ();
		true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
		// The collider size is local, so a 3-unit cube gets a collider 2.97 units wide, leaving a
		// small gap between adjacent columns.
		true_block.GetComponent<BoxCollider>().size = new Vector3(0.99f,1f,0.99f);
		true_block.transform.parent = gameObject.transform;

		fbs.Add(true_block.AddComponent<fallBlock> ());
		creatkage ((int)block.x,(int)block.y);
	}

	public virtual void creatBlock2(int x,int y)
	{

	}

	public virtual void creatkage(int x,int y)
	{
		
		GameObject kg = GameObject.CreatePrimitive(PrimitiveType.Cube);
		setCubePos(kg,x,y);
		kg.transform.localScale = new Vector3(1.2f,300,1.2f);
		// Relies on creatBlock having just added the matching block, so the shadow is parented to
		// it and stored in its k field.
		kg.transform.parent = fbs[fbs.Count-1].transform;
		fbs[fbs.Count-1].k = kg;
		kg.AddComponent<kage> ();
		kg.name = "kage";
		
	}
	

	public void setCubePos(GameObject obj,int x,int y)
	{
		obj.transform.position = blockPos [x, y];
	}
}
