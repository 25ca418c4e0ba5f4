/*
 * On Start, looks up the AI data row for tKey and attaches a head plus jersey, pants, gloves,
 * shoes and safe-pad parts to this object through AssemblyCharacter, passing 25 each time.
 */
using UnityEngine;

public class CharAssemble : MonoBehaviour 
{
	public int tKey;
	
	// Use this for initialization
	void Start () 
	{
		AssemBle();
	}
	
	void AssemBle()
	{
		AIData aiData = TableManager.GetInstance().GetAIData(tKey);
		// The head path comes from a separate world-boss lookup rather than aiData.helmatPath, and
		// it is attached without a texture argument.
		string tHead = TableManager.Get_WorldBossHead(tKey);
		Progress_CharacterHeadAssemBly(tHead);
		Progress_CharacterAssemBly(aiData.jerseyPath, aiData.jerseyTexturePath);
		Progress_CharacterAssemBly(aiData.pantsPath, aiData.pantsTexturePath);
		Progress_CharacterAssemBly(aiData.glovesPath, aiData.glovesTexturePath);
		Progress_CharacterAssemBly(aiData.shoesPath, aiData.shoesTexturePath);
		Progress_CharacterAssemBly(aiData.safePadPath, aiData.safePadTexturePath);
	}

	void Progress_CharacterHeadAssemBly(string setupPath)
	{
		AssemblyCharacter.Process_CharacterAssembly(this.gameObject, setupPath, 25);
	}

	void Progress_CharacterAssemBly(string setupPath, string material)
	{
		AssemblyCharacter.Process_CharacterAssembly(gameObject, setupPath, material, 25);
	}

}
