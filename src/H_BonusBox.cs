/*
 * Breakable bonus crate for driving mode. show places and activates the crate and its shadow and,
 * with store data, loads drop tables for the endless stage or the career. When an object on the
 * H_Car layer enters the trigger, the crate's renderer is hidden and H_GameStateController.onBonus
 * receives the position and tables. The smash particles and sound also play at that moment.
 * Finishing its move deactivates the crate.
 */
using UnityEngine;

public class H_BonusBox : H_MovableObject
{
    public float probabilityBonus = 1;
    /// <summary>
    /// Five default entries, passed to onBonus together with bonusCountRangeList.
    /// </summary>
    public float[] bonusProbabilityList = new float[]{ 0.5f, 0.1f, 0.1f, 0.1f, 0.1f };
    public Vector2[] bonusCountRangeList = new Vector2[]{ new Vector2(2, 5), new Vector2(2, 5), new Vector2(2, 5), new Vector2(2, 5), new Vector2(2, 5)};


    public ParticleSystem particleSmash;
    public GameObject ojShadow;

    public void hide()
    {
        gameObject.active = false;
        ojShadow.active = false;
    }

    public override void onMoveOver()
    {
        hide();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("H_Car"))
        {
            // Only the renderer is hidden, so the object stays active and the smash particles can
            // still play.
            renderer.enabled = false;
            MonoInstance<H_GameStateController>.instance.onBonus(transform.position, bonusProbabilityList, bonusCountRangeList);
            particleSmash.Play();
            MonoInstance<AudioController>.instance.play(AudioType.BOX_SMASH);
        }
    }

    public void show(Vector3 pos)
    {
        transform.position = pos;
        gameObject.active = true;
        ojShadow.active = true;
        renderer.enabled = true;

        if (GameController.isPropertyGetFromDataStore)
        {
            OtherProperty property;
            if (MonoInstance<H_GameStateController>.instance.isEndless)
            {
                property = OthersPropertyData.getH_bonusBoxPropertyByIndex(MonoInstance<H_GameStateController>.instance.endlessStage);
            }
            else
            {
                property = OthersPropertyData.getCareerH_bonusBoxProperty();
            }

            // Store values replace the serialized defaults each time the crate is shown.
            probabilityBonus = property.probabilityBonus;
            bonusProbabilityList = property.bonusWeightList;
            bonusCountRangeList = property.bonusCountRangeList;
        }
    }
}
