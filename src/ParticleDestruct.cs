using UnityEngine;

public class ParticleDestruct : MonoBehaviour {
	//서브관련 변수
	ParticleSystem psSelf;
	ParticleSystem[] pssChild;
	int pssChildCount;

	// Use this for initialization
	void Start () {

		psSelf = GetComponent<ParticleSystem>();
		pssChild = GetComponentsInChildren<ParticleSystem>();

		//서브관련 초기화
		if(pssChild != null)
			pssChildCount = pssChild.Length;
	}
	
	// Update is called once per frame
	void Update () {
		//서브이펙트 관련 루틴
		if (pssChild != null)
		{
			// A child system is destroyed once it has no live particles, and the count tracks how
			// many remain.
			foreach (ParticleSystem ps in pssChild)
			{
				// ParticleSystem ps : pssChild 순회자
				// ps == null : pssChild 가 null로 소멸된 경우
				// ps.IsAlive() : false : 모든 particle이 소멸된 경우
				if (ps != null && ps.IsAlive() == false)
				{
					GameObject.Destroy(ps.gameObject);
					pssChildCount--;
				}
			}
		}
		
		//메인이펙트 관련 루틴
		if(pssChildCount == 0 )
		{
			// The object is removed only after all children are gone and its own system has
			// finished.
			if(psSelf != null)
			{
				if(psSelf.IsAlive() == false)
				{
					GameObject.Destroy(gameObject);
				}
			}
			else
			{
				// With no ParticleSystem on this object, it is removed as soon as the children are
				// gone.
				GameObject.Destroy(gameObject);
			}
		}
	}
}
