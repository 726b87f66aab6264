/*
 * When the hero enters, stops the linked NPC, turns off its CharacterController and hands moveTest
 * a target point with isMove set. GetPosition builds that point from the NPC's local position. It
 * lifts the point 30 units and shifts it 5 units sideways, by the hero's world facing and its side
 * of the road.
 */
using UnityEngine;
using System;

public class NPCTrigger : MonoBehaviour
{
    public NPCTestController npc;
    public MoveTest moveTest;
    private CharacterController npcController;
    void Start()
    {
        npcController = npc.gameObject.GetComponent<CharacterController>();
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.tag.Equals(GameTagEnum.HERO.ToString()))
        {
            npc.StopRun();
            npcController.enabled = false;
            Vector3 vector = GetPosition();
            moveTest.targetPoint = vector;
            moveTest.isMove = true;
        }
    }
    Vector3 GetPosition()
    {
        // Starts from the NPC's local position, so the result is in its parent's space.
        Vector3 vector = new Vector3();
        vector = npc.gameObject.transform.localPosition;
        switch (PlayerSession.getInstance().heroMoveController.getHeroWorldDirection())
        {
            // Facing Forward, Left lowers x and Right raises x; for example, local (2, 0, 10) with
            // the hero on the right gives (7, 30, 10).
            case HeroWorldDirection.Forward:
                vector.y += 30;

                switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition())
                {
                    case HeroOnRoadPosition.Left:
                        vector.x -= 5;
                        break;
                    case HeroOnRoadPosition.Right:
                        vector.x += 5;
                        break;
                    default:
                        // Road positions other than Left and Right leave the side coordinate
                        // unchanged, here and in the other directions.
                        vector.x = vector.x;
                        break;
                }
                break;
            // Facing Right, the side shift runs along z: Left subtracts 5 and Right adds 5.
            case HeroWorldDirection.Right:
                vector.y += 30;

                switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition())
                {
                    case HeroOnRoadPosition.Left:
                        vector.z -= 5;
                        break;
                    case HeroOnRoadPosition.Right:
                        vector.z += 5;
                        break;
                }
                break;
            // Facing Back, the x shifts mirror Forward: Left adds 5 and Right subtracts 5.
            case HeroWorldDirection.Back:
                vector.y += 30;

                switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition())
                {
                    case HeroOnRoadPosition.Left:
                        vector.x += 5;
                        break;
                    case HeroOnRoadPosition.Right:
                        vector.x -= 5;
                        break;
                }
                break;
            // Facing Left mirrors the Right case on z: Left adds 5 and Right subtracts 5.
            case HeroWorldDirection.Left:
                vector.y += 30;
                switch (PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition())
                {
                    case HeroOnRoadPosition.Left:
                        vector.z += 5;
                        break;
                    case HeroOnRoadPosition.Right:
                        vector.z -= 5;
                        break;
                }
                break;
            // Any other direction returns the NPC's position as is, without the 30-unit lift.
            default:
                break;
        }
        return vector;
    }
}
