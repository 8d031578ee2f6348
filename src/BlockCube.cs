/*
 * Cube logic for the bad cube: it picks the full or the reduced mesh by level of detail, and
 * unless god mode is on, collecting it plays a sound, notifies the HUD and counts it.
 */
using UnityEngine;

class BlockCube : ICubeLogic
{
    public Mesh GetMesh (int lod)
    {
        // Only level 0 gets the full mesh, and any other level gets the reduced one.
        if (lod == 0)
            return DobozManager.Current.BadCubeMesh;
        
        return DobozManager.Current.BadCubeMeshLod;
    }
    public void Collect(CubeScript cube)
    {
        if (!MedalChange.Current.GodModeOn)
        {
            PlayAudio.Current.Play(Sound.BadCubeSound);
            HUDManagerScript.Current.GreyCubeCollected();
            IngameInfo.Current.NumberOfBlockCubeCollected++;
        }
    }
}
