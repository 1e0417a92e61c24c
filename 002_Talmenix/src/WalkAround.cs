/*
 * Sends the KikiController singleton to a random point on one of this object's child renderers
 * each time the component is enabled. It disables itself when that walk finishes.
 */
using Talmenix.Alvedex;
using UnityEngine;

public class WalkAround : Singleton<WalkAround> {
    private Renderer[] renderers;

    private void Awake() {
        base.Awake();
        // Disabled at once, so a walk starts only when other code enables the component.
        Singleton<WalkAround>.Instance.enabled = false;
        renderers = this.GetComponentsInChildren<Renderer>();
    }

    void Update() {
    }
    void OnEnable() {
        if(renderers == null) {
            return;
        }
        // The chosen renderer is cast to MeshRenderer. The target keeps its y and takes x and z at
        // random within its world bounds.
        MeshRenderer renderer = renderers[Utility.Range(0, renderers.Length - 1)] as MeshRenderer;
        Vector3 pos = new Vector3();
        pos.y = renderer.transform.position.y;
        pos.x = UnityEngine.Random.Range(renderer.bounds.min.x, renderer.bounds.max.x);
        pos.z = UnityEngine.Random.Range(renderer.bounds.min.z, renderer.bounds.max.z);
        Singleton<KikiController>.Instance.SetDestination(pos, isDirectly: false, onFinished: OnFinished);
    }

    private void OnFinished() {
        this.enabled = false;
    }

    void OnDisable() {

    }
}
