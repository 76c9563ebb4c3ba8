/*
 * This serializable data holder stores six role attributes behind plain properties. It can be
 * built empty, from typed values, or from a string array.
 */
using UnityEngine;

[System.Serializable]
public class RoleInfo {
	private int _id;
	public int id{
		get{
			return _id;
		}
		set{
			_id = value;
		}
	}

	private string _name;
	public string name{
		get{
			return _name;
		}
		set{
			_name = value;
		}
	}
	
	private int _ability;
	public int ability{
		get{
			return _ability;
		}
		set{
			_ability = value;
		}
	}

	private float _gatherPower;
	public float gatherPower{
		get{
			return _gatherPower;
		}
		set{
			_gatherPower = value;
		}
	}

	private float _flyTime;
	public float flyTime{
		get{
			return _flyTime;
		}
		set{
			_flyTime = value;
		}
	}

	private float _rebirthProb;
	public float rebirthProb{
		get{
			return _rebirthProb;
		}
		set{
			_rebirthProb = value;
		}
	}

	public RoleInfo(){
	}

	public RoleInfo(int id,string name,int ability,float gatherPower,float flyTime,float rebirthProb){
        this.id = id;
        this.name = name;
		this.ability = ability;
		this.gatherPower = gatherPower;
		this.flyTime = flyTime;
		this.rebirthProb = rebirthProb;
	}

	/// <summary>
	/// The fields are read in order: id, name, ability, gatherPower, flyTime, rebirthProb. Bad
	/// number text makes Parse throw, fewer than six entries throw an index exception, and
	/// float.Parse follows the current culture.
	/// </summary>
	public RoleInfo(string[] infos){
		id = int.Parse (infos [0]);
		name = infos [1];
		ability =  int.Parse (infos [2]);
		gatherPower = float.Parse (infos [3]);
		flyTime = float.Parse (infos [4]);
		rebirthProb = float.Parse (infos [5]);

	}
}
