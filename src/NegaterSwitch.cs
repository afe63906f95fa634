/*
 * Sets switchable while a Player-tagged collider is inside this trigger, and clears it when that
 * collider leaves.
 */
using UnityEngine;

public class NegaterSwitch : MonoBehaviour {
public bool switchable;
public bool switched;
void  OnTriggerEnter ( Collider other  ){
	if (other.tag == "Player") {
		switchable = true;
	}
}

void  OnTriggerStay ( Collider other  ){
	if (other.tag == "Player") {
		switchable = true;
	}
}
void  OnTriggerExit ( Collider other  ){
	if (other.tag == "Player") {
		switchable = false;
	}
}

void Update(){
}

}
