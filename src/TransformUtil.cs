/*
 * Static helpers for Unity scenes: finding children by name prefix or numbered name, collecting
 * components over a hierarchy, playing particles and NGUI tweens and hiding their objects
 * afterwards, copying colliders and transforms, and merging meshes under one material. Two pieces
 * of static state are shared: a lazily created persistent "tmp" transform used by the euler and
 * direction conversions, and _pGo, which links playParticle to its timer callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using static SimpleDelegate;

public class TransformUtil {
    /// <summary>
    /// Every call to eularToDirection or directionToEular overwrites this helper's position and
    /// rotation.
    /// </summary>
    private static Transform _tmpTF;

    public static Transform tmpTF
    {
        get
        {
            // Unity's == reports a destroyed object as null, so a new helper is made if the old
            // one was destroyed; DontDestroyOnLoad keeps it alive across scene loads.
            if( _tmpTF == null )
            {
                _tmpTF = new GameObject("tmp").transform;
                GameObject.DontDestroyOnLoad( _tmpTF.gameObject );
            }
            return _tmpTF;
        }
    }

    /// <summary>
    /// dir 1 to 8 steps round the transform starting behind it: 1 back, 3 right, 5 forward, 7 left,
    /// with even values the diagonals between; any other value acts like 1. Diagonals add two unit
    /// vectors and have length about 1.414.
    /// </summary>
    public static Vector3 getDir(Transform t, int dir) {
        Vector3 res;
        switch (dir) {
            case 1:
                res = -t.forward;
                break;
            case 2:
                res = -t.forward + t.right;
                break;
            case 3:
                res = t.right;
                break;
            case 4:
                res = t.forward + t.right;
                break;
            case 5:
                res = t.forward;
                break;
            case 6:
                res = t.forward - t.right;
                break;
            case 7:
                res = -t.right;
                break;
            case 8:
                res = -t.forward - t.right;
                break;
            default:
                res = -t.forward;
                break;
        }
        return res;
    }

    public static Vector3 getNearMeshPos( Vector3 pos ) {
        NavMeshHit hit;
        // Looks up to 1000 units away on every area; when nothing is found, the input position is
        // returned unchanged.
        NavMesh.SamplePosition( pos, out hit, 1000.0f, NavMesh.AllAreas );
        if( hit.hit ) {
            pos = hit.position;
        }
        return pos;
    }
    //  get all child that start with preName and has no index
    public static Transform[] getChilsByPreNameWithoutIndex( Transform parent, string preName, bool ignoreCase) {
        List<Transform> tmp = new List<Transform>();
        string _preName = string.Empty;
        if (ignoreCase) {
            _preName = preName.ToLower();
        }
        for( int i = 0, max = parent.childCount; i < max; i++ )
        {
            Transform t = parent.GetChild( i );
            bool check = false;
            if (ignoreCase) {
                check = t.name.ToLower().StartsWith(_preName);
            }
            else {
                check = t.name.StartsWith(preName);
            }
            if( check ) {
                tmp.Add( t );
            }
        }
        if( tmp.Count > 1 )
        {
            // string.CompareTo orders names as text, so "item10" comes before "item2".
            tmp.Sort( (Transform x, Transform y)=>{
                return x.name.CompareTo( y.name );
            });
        }
        return tmp.ToArray();
    }
    /// <summary>
    /// A beginIdx of zero or more looks up the exact names prefix+beginIdx, prefix+(beginIdx+1) and
    /// so on, stopping at the first missing one; with children slot0, slot1 and slot3 and beginIdx
    /// 0, only slot0 and slot1 come back. A negative beginIdx instead scans direct children by
    /// prefix, case-sensitive, sorted by name.
    /// </summary>
    public static Transform[] getChildsByPreName(Transform parent, string preName, int beginIdx=0) {
        List<Transform> tmp = new List<Transform>();
        if (beginIdx >= 0) {
            int tmpiii = beginIdx;
            string preName2 = preName + tmpiii;
            Transform child = parent.Find(preName2);
            while (child != null)
            {
                tmp.Add (child);
                tmpiii++;
                preName2 = preName + tmpiii;
                child = parent.Find(preName2);
            }
        } else
        {
            for( int i = 0, max = parent.childCount; i < max; i++ )
            {
                Transform t = parent.GetChild( i );
                if( t.name.StartsWith( preName ) ) {
                    tmp.Add( t );
                }
            }
            if( tmp.Count > 1 )
            {
                tmp.Sort( (Transform x, Transform y)=>{
                    return x.name.CompareTo( y.name );
                });
            }
        }
        return tmp.ToArray();
    }

    public static void destroyAllChild(Transform parent) {
        // Runs backward because each child is unparented at once, which lowers childCount; Destroy
        // itself only takes effect at the end of the frame.
        for( int i = parent.childCount - 1; i >= 0; i-- )
        {
            Transform t = parent.GetChild( i );
            t.parent = null;
            GameObject.Destroy( t.gameObject );
        }
    }
    /// <summary>
    /// In numbered mode a matched child without T adds a null entry; in prefix mode such children
    /// are skipped and the result keeps hierarchy order without sorting.
    /// </summary>
    public static T[] getChildComponentByPreName<T>( Transform parent, string preName, int beginIdx=0 ) where T: Component
    {
        List<T> tmp = new List<T>();
        if (beginIdx >= 0) {
            int tmpiii = beginIdx;
            string preName2 = preName + tmpiii;
            Transform child = parent.Find(preName2);
            while (child != null)
            {
                tmp.Add (child.GetComponent<T>());
                tmpiii++;
                preName2 = preName + tmpiii;
                child = parent.Find(preName2);
            }
        } else {
            for( int i = 0, max = parent.childCount; i < max; i++ ) {
                Transform t = parent.GetChild( i );
                if( t.name.StartsWith( preName ) && t.GetComponent<T>() ) {
                    tmp.Add( t.GetComponent<T>() );
                }
            }
        }
        return tmp.ToArray();
    }
    public static T tryGetCompoent<T>(Transform tf, string path) where T:Component{
        // Find takes a slash-separated path relative to tf; the result is null when the path or
        // the component is missing.
        Transform tmp = tf.Find(path);
        if (tmp != null) {
            return tmp.GetComponent<T>();
        }
        return null;
    }

    public static GameObject tryGetCompoent(Transform tf, string path) {
        Transform tmp = tf.Find(path);
        if (tmp != null) {
            return tmp.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Checks direct children only, in hierarchy order, and not tf itself.
    /// </summary>
    public static T getComponentInChild<T>(Transform tf) where T : Component {
        for (int i = 0, max = tf.childCount; i < max; i++) {
            T t = tf.GetChild(i).GetComponent<T>();
            if (t != null)
                return t;
        }
        return null;
    }

    /// <summary>
    /// Walks up to the root, returning false at the first object whose own active flag is off.
    /// </summary>
    public static bool isAllParentAndSelfActive(Transform tf)
    {
        if (!tf.gameObject.activeSelf)
            return false;
        if (tf.parent != null)
        {
            return isAllParentAndSelfActive(tf.parent);
        }
        return true;
    }

    /// <summary>
    /// Builds a root-first path, for example "Root/Panel/Button".
    /// </summary>
    public static string getObjPath(Transform tf) {
        if( tf.parent == null ) {
            return tf.name;
        }
        else {
            return getObjPath( tf.parent ) + "/" + tf.name;
        }
    }
    public static Transform getTopParent(Transform tf) {
        if( tf.parent == null ) {
            return tf;
        }
        else {
            return getTopParent( tf.parent );
        }
    }

    /// <summary>
    /// If go has no particle system it is still left active and no timer is set. With delay &lt;=
    /// 0, the wait comes from the particle settings: duration 2, startDelay 0.5 and startLifetime 1
    /// give 3.5 seconds. func is registered separately with the same delay.
    /// </summary>
    public static void playParticle(GameObject go, float delay, VoidDelegate func) {

        if (go == null) {
            MyLog.LogWarning (" player particel is null");
            return;
        }
        go.SetActive (true);
        ParticleSystem ps = go.GetComponent<ParticleSystem>();
        if (ps == null) {
            ps = go.GetComponentInChildren<ParticleSystem>();
        }
        if (ps == null) {
            MyLog.LogWarning ("can find paticle");
            return;
        }
        ps.Play ();
        // Only the last played object is kept in _pGo; each timer hides just its own object.
        _pGo = go;
        if (delay <= 0)
        {
            delay = ps.duration + ps.startDelay + ps.startLifetime;
        }
        // Registers unActivePGO with go as its argument, using the same delay and a count of 1.
        TimerUtil.instance.registRepeatFunc (null, delay, 1, unActivePGO, go, false); 
        if (func != null) {
            TimerUtil.instance.registRepeatFunc( func, delay, 1);
        }
    }
    private static GameObject _pGo;
    /// <summary>
    /// info is the object registered by playParticle, and it is hidden whether or not it is still
    /// _pGo; _pGo is cleared on every call.
    /// </summary>
    private static void unActivePGO(object info) {
        if (_pGo != null && _pGo == (info as GameObject))
            _pGo.SetActive (false);
        _pGo = null;
        if (info != null && info is GameObject) {
            (info as GameObject).SetActive (false);
        }
    }

    /// <summary>
    /// Same lookup as playParticle, but the object stays active and nothing is scheduled.
    /// </summary>
    public static void playParticleSimple(GameObject gObj) {
        if (gObj == null) {
            MyLog.LogWarning (" player particel is null");
            return;
        }
        gObj.SetActive (true);
        ParticleSystem ps = gObj.GetComponent<ParticleSystem>();
        if (ps == null) {
            ps = gObj.GetComponentInChildren<ParticleSystem>();
        }
        if (ps == null) {
            MyLog.LogWarning ("can find paticle");
            return;
        }
        ps.Play ();
    }
    public static void replayTween( GameObject obj ) {
        NGUITools.SetActive( obj, true );
        // Only tweeners on obj itself are restarted, not those on its children.
        UITweener[] uts = obj.GetComponents<UITweener>();
        for( int i = 0; i < uts.Length; i++ ) {
            uts[i].ResetToBeginning();
            uts[i].Play();
        }
    }
    //  replay all tweens, then hide the object when the longest one finishes
    public static void replayTweenThenUnActive( GameObject obj ) {
        NGUITools.SetActive( obj, true );
        UITweener ht = null;
        UITweener[] uts = obj.GetComponents<UITweener>();
        for( int i = 0; i < uts.Length; i++ ) {
            // Keeps the tweener that ends last, by delay plus duration, and an earlier one wins a
            // tie; totals of 1 and 1.3 pick the second. With no tweeners, obj stays active.
            if (ht == null || uts[i].delay + uts[i].duration > ht.delay + ht.duration) {
                ht = uts [i];
            }
            uts[i].ResetToBeginning();
            uts[i].Play();
        }
        if (ht) {
            // unActiveTweenObj removes itself when it runs, so each replay adds it again.
            EventDelegate.Add (ht.onFinished, unActiveTweenObj);
        }
    }
    /// <summary>
    /// Picks the last-ending tweener the same way, but attaches the caller's callback instead of
    /// hiding the object.
    /// </summary>
    public static void replayTween( GameObject obj, EventDelegate.Callback fun ) 
    {
        NGUITools.SetActive( obj, true );
        UITweener ht = null;
        UITweener[] uts = obj.GetComponents<UITweener>();
        for( int i = 0; i < uts.Length; i++ ) {
            if (ht == null || uts[i].delay + uts[i].duration > ht.delay + ht.duration) {
                ht = uts [i];
            }
            uts[i].ResetToBeginning();
            uts[i].Play();
        }
        if (ht && fun != null) {
            ht.AddOnFinished (fun);
        }
    }

    /// <summary>
    /// Returns the largest delay plus duration among obj's own tweeners, or 0 when it has none.
    /// </summary>
    public static float getMaxTweenDurationInGameObject(GameObject obj) 
    {
        float maxTime = 0f;
        UITweener[] uts = obj.GetComponents<UITweener>();
        if (uts == null)
            return 0f;
        for( int i = 0; i < uts.Length; i++ ) {
            if (maxTime == 0f || uts[i].delay + uts[i].duration > maxTime) {
                maxTime = uts [i].delay + uts [i].duration;
            }
        }
        return maxTime;
    }

    private static void unActiveTweenObj() {
        // UITweener.current is the tweener whose finish event is running.
        if (UITweener.current) {
            UITweener.current.RemoveOnFinished(new EventDelegate( unActiveTweenObj));
            NGUITools.SetActive( UITweener.current.gameObject, false );
        }
    }

    /// <summary>
    /// Keeps the parent-relative pose at zero position, identity rotation and unit scale, and
    /// copies the parent's layer onto the object itself only.
    /// </summary>
    public static void changeUIParent(Transform ui, Transform parent) {
        ui.parent = parent.transform;
        ui.localPosition = Vector3.zero;
        ui.localRotation = Quaternion.identity;
        ui.localScale = Vector3.one;
        ui.gameObject.layer = parent.gameObject.layer;
    }

    public static void setGreyFilter(UISprite sprite, bool isGrey) {
        // "Grey" is a black tint on the sprite colour.
        sprite.color = isGrey ? Color.black : Color.white;
    }

    public static void setGreyFilter(GameObject go, bool isGrey, bool includeChild) {
        UISprite sprite = go.GetComponent<UISprite>();
        if (sprite)
            setGreyFilter(sprite, isGrey);
        if (includeChild) {
            // GetComponentsInChildren also returns go's own sprite.
            UISprite[] childSprites = go.GetComponentsInChildren<UISprite>();
            for (int i = 0; i < childSprites.Length; i++)
                setGreyFilter(childSprites[i], isGrey);
        }
    }

    //  从子孙节点中找到节点
    public static Transform GetTransform(Transform check, string name)
    {
        // Depth-first: each child's whole subtree is searched before the next sibling, and check
        // itself is never compared.
        for (int i = 0, imax = check.childCount; i < imax; ++i)
        {
            Transform child = check.GetChild(i);
            if (child.name == name) return child;
            Transform ch = GetTransform(child, name);
            if (ch != null) return ch;
        }
        return null;
    }

    /// <summary>
    /// f needs at least three entries; any extra entries are ignored.
    /// </summary>
    public static Vector3 float3toVector3( float[] f ) {
        return new Vector3(f[0], f[1], f[2]);
    }
    public static float[] vector3tofloat3( Vector3 f ) {
        return new float[]{f.x,f.y,f.z};
    }

    /// <summary>
    /// One component per direct child; children without T are skipped.
    /// </summary>
    public static T[] getComponentInChildren<T>( Transform parent) where T : Component {
        List<T> list = new List<T>();
        for (int i = 0, imax = parent.childCount; i < imax; ++i)
        {
            T comp = parent.GetChild(i).GetComponent<T>();
            if (comp != null)
                list.Add(comp);
        }
        return list.ToArray ();
    }

    /// <summary>
    /// Pre-order depth-first: parent's own component comes first, then each child's subtree in
    /// order.
    /// </summary>
    public static List<T> getComponentInChildrenRevert<T>( Transform parent) where T : Component {
        List<T> list = new List<T>();
        getAllComponentsRevertWithList<T> (parent, list);
        return list;
    }

    private static void getAllComponentsRevertWithList<T>(Transform parent, List<T> comList) where T : Component {
        int ss = parent.childCount;
        T comp = parent.gameObject.GetComponent<T> ();
        if (comp)
            comList.Add (comp);
        for (int i = 0; i < ss; i++) {
            getAllComponentsRevertWithList<T>(parent.GetChild(i), comList);
        }
    }


    /// <summary>
    /// Same walk as the generic version, but the component type is passed at run time.
    /// </summary>
    public static List<Component> getComponentInChildrenRevert( Transform parent, System.Type type) {
        List<Component> list = new List<Component>();
        getAllComponentsRevertWithList (parent, list, type);
        return list;
    }

    private static void getAllComponentsRevertWithList(Transform parent, List<Component> comList, System.Type type)  {
        int ss = parent.childCount;
        Component comp = parent.gameObject.GetComponent(type);
        if (comp)
            comList.Add (comp);
        for (int i = 0; i < ss; i++) {
            getAllComponentsRevertWithList(parent.GetChild(i), comList, type);
        }
    }

    //  把source变得和target位置和方向一样
    public static void copyTransformState( Transform source, Transform target ) {
        // World position and rotation are copied; scale is left alone.
        source.position = target.position;
        source.rotation = target.rotation;
    }
    /// <summary>
    /// Nothing happens when path is not found. The clone's name is reset to drop the "(Clone)"
    /// suffix that Instantiate adds, and its local values are set after reparenting because
    /// assigning parent keeps the world pose.
    /// </summary>
    public static void copyTransformSubChild( Transform source, Transform target, string path ) {
        Transform c = source.Find( path );
        if( c ) {
            GameObject go = GameObject.Instantiate( c.gameObject );
            go.name = c.name;
            go.transform.parent = target;
            go.transform.localPosition = c.localPosition;
            go.transform.localEulerAngles = c.localEulerAngles;
            go.transform.localScale = c.localScale;
        }
    }

    //  计算xz平面距离
    public static float distanceXZ( Vector3 p1, Vector3 p2 ) {
        // Height is ignored: (0,5,0) and (3,-2,4) are 5 apart.
        return Vector2.Distance( new Vector2( p1.x, p1.z ), new Vector2( p2.x, p2.z ) );
    }

    public static Vector3 eularToDirection( Vector3 eular ) {
        tmpTF.position = Vector3.zero;
        tmpTF.eulerAngles = eular;
        return tmpTF.forward;
    }

    /// <summary>
    /// The helper sits at the origin before LookAt, so dir is treated as a direction and not as a
    /// point.
    /// </summary>
    public static Vector3 directionToEular( Vector3 dir ) {
        tmpTF.position = Vector3.zero;
        tmpTF.LookAt( dir );
        return tmpTF.eulerAngles;
    }

    /// <summary>
    /// Box, capsule and sphere colliders are added to g2 as new components; other collider types
    /// are skipped, and colliders already on g2 are kept.
    /// </summary>
    public static void copyCollider(GameObject g1, GameObject g2) {
        Collider[] cs = g1.GetComponents<Collider>();
        for (int i = 0; i < cs.Length; i++) {
            if (cs[i] is BoxCollider) {
                BoxCollider box = cs[i] as BoxCollider;
                BoxCollider box2 = g2.AddComponent<BoxCollider>();
                box2.isTrigger = box.isTrigger;
                box2.material = box.material;
                box2.center = box.center;
                box2.size = box.size;
            } else if (cs[i] is CapsuleCollider) {
                CapsuleCollider cap = cs[i] as CapsuleCollider;
                CapsuleCollider cap2 = g2.AddComponent<CapsuleCollider>();
                cap2.isTrigger = cap.isTrigger;
                cap2.material = cap.material;
                cap2.center = cap.center;
                cap2.radius = cap.radius;
                cap2.height = cap.height;
                cap2.direction = cap.direction;
            }

            if (cs[i] is SphereCollider) {
                SphereCollider coll = cs[i] as SphereCollider;
                SphereCollider coll2 = g2.AddComponent<SphereCollider>();
                coll2.isTrigger = coll.isTrigger;
                coll2.material = coll.material;
                coll2.center = coll.center;
                coll2.radius = coll.radius;
            }
        }
    }
    //  remove all colliders
    public static void removeAllCollider(GameObject go) {
        // Destroy is deferred, so the colliders still exist until the end of the frame.
        Collider[] cs = go.GetComponents<Collider>();
        for (int i = 0; i < cs.Length; i++) {
            GameObject.Destroy (cs [i]);
        }
    }

    /// <summary>
    /// Returns the index of the first material whose shader name matches exactly, or -1.
    /// </summary>
    public static int getMaterialByShader(IList<Material> arr, string sdname) {
        for (int i = 0; i < arr.Count; i++) {
            if (arr [i].shader.name == sdname) {
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Reparenting keeps the world transform, so after returning to the old parent tf keeps the
    /// scale it had under relatTo; with scale (1,1,1) it matches relatTo's size.
    /// </summary>
    public static void setLossyScale(Transform tf, Vector3 scale, Transform relatTo) {
        Transform p = tf.parent;
        tf.parent = relatTo;
        tf.localScale = scale;
        tf.parent = p;
    }

    /// <summary>
    /// The shader is picked by piece count, for example three pieces need "Custom/CombineShader_3"
    /// with textures _Base1 to _Base3. Each piece's vertices get a grey vertex colour of
    /// index/count, so four pieces give 0, 0.25, 0.5 and 0.75. The colour count matches the vertex
    /// count only if each mesh has one UV per vertex.
    /// </summary>
    public static void combineMesh(GameObject go) {
        Vector3 oldPos = go.transform.position;

        //  combine mesh reset all piece's pos
        SkinnedMeshRenderer[] mshs = go.GetComponentsInChildren<SkinnedMeshRenderer>();
        MeshFilter[] mshfs = go.GetComponentsInChildren<MeshFilter>();
        int totalcount = mshs.Length + mshfs.Length;
        Shader tshader = Shader.Find("Custom/CombineShader_" + totalcount);
        if (tshader == null) {
            MyLog.LogWarning("can not find shader " + "Custom/CombineShader_" + totalcount);
            return;
        }

        CombineInstance[] c = new CombineInstance[totalcount];
        List<Color> vcolors = new List<Color>();
        List<Texture> textures = new List<Texture>();
        // Moving to the origin bakes each piece's world matrix relative to go; the position is put
        // back at the end.
        go.transform.position = Vector3.zero;
        SkinnedMeshRenderer smr = mshs.Length > 0 ? mshs [0] : null;
        if (smr != null) {
            setLossyScale( smr.transform, Vector3.one, go.transform );
        }
        for (int i = 0; i < totalcount; i++) {
            SkinnedMeshRenderer smr2 = null;
            MeshFilter mf2 = null;
            Vector2[] uvs = null;
            if (i >= mshs.Length) {
                mf2 = mshfs [i - mshs.Length];
            } else {
                smr2 = mshs[i];
            }
            if (smr2 != null) {
                c [i].mesh = smr2.sharedMesh;
                c [i].transform = smr2.transform.localToWorldMatrix;
                textures.Add (smr2.sharedMaterial.mainTexture);
                uvs = smr2.sharedMesh.uv;
            } else {
                c [i].mesh = mf2.sharedMesh;
                c [i].transform = mf2.transform.localToWorldMatrix;
                textures.Add (mf2.gameObject.GetComponent<MeshRenderer> ().sharedMaterial.mainTexture);
                uvs = mf2.sharedMesh.uv;
            }

            float cc = (float)i / (float)totalcount;
            for (int j = 0; j < uvs.Length; j++) {
                vcolors.Add (new Color(cc, cc, cc, cc));
            }
        }
        Material cmaterial = new Material(tshader);
        for (int i = 1; i <= totalcount; i++) {
            cmaterial.SetTexture ("_Base"+i, textures[i-1]);
        }
        Mesh msh = new Mesh();
        // true merges everything into one submesh, so one material covers it.
        msh.CombineMeshes(c, true);
        msh.colors = vcolors.ToArray ();
        msh.name = go.name;

        // Without skinned meshes, the result goes onto a MeshFilter and MeshRenderer on go;
        // otherwise it replaces the first skinned renderer's mesh and material, with its bones
        // saved and reassigned.
        if (mshs.Length <= 0) {
            if (go.GetComponent<MeshRenderer> () == null)
                go.AddComponent<MeshRenderer> ();
            if (go.GetComponent<MeshFilter> () == null)
                go.AddComponent<MeshFilter> ();
            go.GetComponent<MeshFilter>().sharedMesh = msh;
            go.GetComponent<MeshRenderer>().material = cmaterial;
        } else {
            SkinnedMeshRenderer smr2 = mshs[0];
            Transform[] tth = smr2.bones;
            smr2.sharedMesh = msh;
            smr2.material = cmaterial;
            smr2.bones = tth;
        }
        go.transform.position = oldPos;
    }

    /// <summary>
    /// Checks go first, then its children; the result may be null.
    /// </summary>
    public static ParticleSystem getObjParticle( GameObject go, bool playNow ) {
        ParticleSystem ps = go.GetComponent<ParticleSystem>();
        if (ps == null) {
            ps = go.GetComponentInChildren<ParticleSystem>();
        }
        if (ps != null && playNow) {
            ps.Play ();
        }
        return ps;
    }
}
