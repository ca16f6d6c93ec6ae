/*
 * Reads the terrain's splat weights at a world point and picks the texture layer with the greatest
 * weight.
 */
using UnityEngine;

public class TerrainSurface : MonoBehaviour {
	

	public static float[] GetTextureMix(Vector3 worldPos)
	{
 
    Terrain ter = Terrain.activeTerrain;
    TerrainData terrainData = ter.terrainData;
    
 
    Vector3 tempTerrainPos = ter.transform.position;
 
    // World X and Z are made relative to the terrain, divided by its size and scaled to alphamap
    // cells.
    int mapX = (int)(((worldPos.x - tempTerrainPos.x) / terrainData.size.x) * terrainData.alphamapWidth);
    int mapZ = (int)(((worldPos.z - tempTerrainPos.z) / terrainData.size.z) * terrainData.alphamapHeight);
 
    // A 1 by 1 read gives one cell whose third index is the layer.
    float[,,] splatmapData = terrainData.GetAlphamaps(mapX,mapZ,1,1); 
 
    // GetUpperBound returns the last index, so adding 1 gives the layer count.
    float[] cellMix = new float[splatmapData.GetUpperBound(2) + 1];
    
    for(int n=0; n<cellMix.Length; n++){
        cellMix[n] = splatmapData[0,0,n]; 
    }
    return cellMix;
 
	}
 
	public static int GetMainTexture(Vector3 worldPos)
	{
	    float[] mix = GetTextureMix(worldPos);
	 
	    float maxMix = 0;
	    int maxIndex = 0;
	    for(int n=0; n<mix.Length; n++){
	        // A strict comparison keeps the first of equal weights; if all weights are zero, layer
	        // 0 is returned.
	        if(mix[n] > maxMix){
	            maxIndex = n;
	            maxMix = mix[n];
	        }
	    }
		return maxIndex;
	}	
}
