/*
 * Shows one model under this object's transform, loaded asynchronously by asset bundle name, with
 * optional extras: an artifact weapon at a WeaponPoint, a world-boss effect and a butterfly
 * object. LoadModel or LoadArtifactModel turn a resource id into a bundle name. They reuse the
 * current instance when that name equals lastResName; otherwise they release it and request a load
 * whose callback, OnModelLoaded, builds the model through CreateModel. Release and stale load
 * callbacks call RemoveAssetRefCount for the bundle names involved. SetArtifactInfo must run
 * before a load for LoadArtifact to know the artifact name and grade. Update then steps through
 * animationArray, holding each clip for its configured time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DisplayModelController : MonoBehaviour
	{
		/// <summary>
		/// Releasing here removes the bundle counts and destroys the child objects when the
		/// component goes away.
		/// </summary>
		void OnDestroy() 
		{
			Release();
		}
		
		/// <summary>
		/// 释放
		/// </summary>
		public void Release()
		{
			// Bundle counts are only removed while a model exists; with modelObj null, only
			// lastResName and the butterfly are cleared.
			if(modelObj != null)
			{
				if (!string.IsNullOrEmpty(resName))
				{
					AssetBundleLoader.RemoveAssetRefCount(resName, true);
				}
				if (!string.IsNullOrEmpty(loadedArtifactName))
				{
					AssetBundleLoader.RemoveAssetRefCount(loadedArtifactName, true);
					// Cleared so that a later Release, after a model shown without an artifact,
					// does not remove this name's count again.
					loadedArtifactName = null;
				}
				if (worldBossEffectObj != null)
				{
					AssetBundleLoader.RemoveAssetRefCount(MUtils.worldbossEffectName, true);
					Destroy(worldBossEffectObj);
				}
				Destroy(modelObj);
				Destroy(artifactModelObj);
				modelObj = null;
				// releaseModelCount is static and shared by every controller, and nothing shown
				// resets it. Releases one to three skip the unload; from the fourth onward, every
				// release with a model calls Resources.UnloadUnusedAssets.
				releaseModelCount++;
				if(releaseModelCount > 3)
				{
					Resources.UnloadUnusedAssets();
				}
			}
			// With lastResName cleared, the next LoadModel with the same bundle name loads it
			// again instead of reusing an instance.
			lastResName = null;
			if (ButterflyObj != null)
			{
				Destroy(ButterflyObj);
			}
		}

		/// <summary>
		/// 加载模型
		/// </summary>
		public void LoadModel(int modelID, ModelDisplayInfo texture2DInfo, bool niceModel = false, CheckModelAnimTime callback = null, bool isPlayAni = true)
		{
			// OnModelLoaded reads this flag and loads the world-boss effect once the model has
			// been created.
			isLoadWorldBossEffect = texture2DInfo.displayType == EmModelDisplayType.WorldBossModelDisplayInfo;
			isLoadModelResSuccess = false;
			textInfo = texture2DInfo;
			// checkModelAnimTime is static, so LoadModelCallback in every controller invokes the
			// callback most recently passed by any controller.
			checkModelAnimTime = callback;
			if (texture2DInfo != null)
			{
				animationArray = texture2DInfo.animationArray;
			}
			if(modelID > 0)
			{
				string assetBundleName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID, niceModel);
				if(!string.IsNullOrEmpty(assetBundleName))
				{
					if(modelObj != null)
					{
						// Same bundle as the shown model: the instance is kept and the animation
						// callback, gray state, artifact and effect are applied again. Turning the
						// object off and on makes its components go through disable and enable,
						// while AniReset restarts the sequence at index 0.
						if (assetBundleName == lastResName)
						{
							LoadModelCallback();
							SetModelGray(isModelGray);
							isLoadModelResSuccess = true;
							// Runs on every reuse, with whatever artifact name and grade
							// SetArtifactInfo last stored.
							LoadArtifact();
							if (texture2DInfo.displayType == EmModelDisplayType.WorldBossModelDisplayInfo)
							{
								LoadWorldBossEffect();
							}
							if (isPlayAni)
							{
								AniReset();
								modelObj.SetActive(false);
								modelObj.SetActive(true);
							}
							return;
						}
						else
						{
							Release();
						}
					}
					
					// resName always holds the newest request; OnModelLoaded compares it with the
					// loaded name to drop loads that finish after a newer request.
					resName = assetBundleName;
					AssetBundleLoader.GetInstance().LoadAsset(resName, this.OnModelLoaded, TemporaryAssetType.Null);
				}
			}
			else
			{
				// A non-positive id destroys the current instance and clears resName without going
				// through Release.
				if(modelObj != null)
				{
					Destroy(modelObj);
				}
				resName = null;
			}
		}

		/// <summary>
		/// 加载神器模型
		/// </summary>
		public void LoadArtifactModel(int modelID, int grade, bool niceModel, ModelDisplayInfo texture2DInfo)
		{
			isLoadWorldBossEffect = false;
			// The grade waits in uiModelArtifactGrade until CreateModel applies it, and only for
			// the four artifact display types.
			uiModelArtifactGrade = grade;
			textInfo = texture2DInfo;
			if (texture2DInfo != null)
			{
				animationArray = texture2DInfo.animationArray;
			}
			if(modelID > 0)
			{
				string assetBundleName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID, niceModel);
				if(!string.IsNullOrEmpty(assetBundleName))
				{
					if(modelObj != null)
					{
						if (assetBundleName == lastResName)
						{
							// Reuse only restarts the animation and re-applies grade visibility;
							// the world-boss effect and artifact loading are not touched.
							AniReset();
							SetArtifactOnOffByGrade(modelObj, uiModelArtifactGrade); //设置武器显示或隐藏
							return;
						}
						else
						{
							Release();
						}
					}
					
					resName = assetBundleName;
					AssetBundleLoader.GetInstance().LoadAsset(resName, this.OnModelLoaded, TemporaryAssetType.Null);
				}
			}
		}

		/// <summary>
		/// 模型资源加载回调
		/// </summary>
		private void OnModelLoaded(string assetName)
		{
			// The load finished after a model already exists. If that model is the latest request's,
			// the reference taken by this load is dropped so the count stays at one per shown model.
			if(modelObj != null)
			{
				if (lastResName == resName)
				{
					AssetBundleLoader.RemoveAssetRefCount(assetName, true);
					return;
				}
				else
				{
					// The existing model belongs to an older request, so it is released before the
					// newer asset is instantiated.
					Release();
				}
			}
			
			if (!string.IsNullOrEmpty(resName) && AssetBundleLoader.assets.ContainsKey(resName))
			{
				// Stale callback. With LoadModel(A) and then LoadModel(B) before A finishes,
				// resName is B, so A's callback removes A's count and returns.
				if (!resName.Equals(assetName))
				{
					AssetBundleLoader.RemoveAssetRefCount(assetName, true);
					return;
				}
				// The load is also dropped when its display type matches neither of
				// DisplayModelManager's two current display types.
				if (textInfo.displayType != DisplayModelManager.CurryDisplayType && textInfo.displayType != DisplayModelManager.secondDisplayType)
				{
					AssetBundleLoader.RemoveAssetRefCount(resName, true);
					return;
				}
				UnityEngine.Object asset = AssetBundleLoader.assets[resName];
				this.CreateModel(asset);
				// Set only after the instance exists, so a later LoadModel with the same name
				// takes the reuse path.
				lastResName = resName;
				
				// isLoadArtifact comes from SetArtifactInfo's third argument, and LoadArtifact
				// clears it.
				if(isLoadArtifact)
				{
					LoadArtifact();
				}
				if (isLoadWorldBossEffect)
				{
					LoadWorldBossEffect();
				}
			}
		}

		/// <summary>
		/// 创建model
		/// </summary>
		private void CreateModel(UnityEngine.Object asset)
		{
			// Instantiated at this transform's pose and then parented; the local values below
			// override that pose with textInfo's scale and rotation.
			this.modelObj = Instantiate(asset, this.transform.position, this.transform.rotation) as GameObject;
			this.modelObj.transform.parent = this.transform;
			MUtils.SetAllChildLayer(this.modelObj.transform, LayerMask.NameToLayer("RenderTexture"));

			this.modelObj.transform.localScale = this.textInfo.modelScale;
			this.modelObj.transform.localPosition = Vector3.zero;
			this.modelObj.transform.localEulerAngles = this.textInfo.modelRotate;

			// Update indexes animationArray without checking it, so the component is enabled only
			// when an array exists. modelAni may still be null, in which case Update returns
			// early.
			if(this.animationArray != null)
			{
				modelAni = modelObj.GetComponentInChildren<Animation>();
				if(this.modelAni != null)
				{
					this.modelAni.Stop();
				}
				this.animationIndex = 0;
				this.aniDuration = 0;
				this.enabled = true;
			}
			else
			{
				this.modelAni = null;
				this.enabled = false;
			}

			// When shadername is set, each skinned renderer's shader is replaced via Shader.Find
			// and its _RimWidth is set to 0.1.
			if(!string.IsNullOrEmpty(this.shadername))
			{
				SkinnedMeshRenderer[] meshRenderer = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();
				if(meshRenderer != null && meshRenderer.Length > 0)
				{
					for(int i = 0; i< meshRenderer.Length; i++)
					{
						if (meshRenderer[i].material != null)
						{
							meshRenderer[i].material.shader = Shader.Find(this.shadername);
						}
						meshRenderer[i].material.SetFloat("_RimWidth", 0.1f);
					}
				}
			}
			SetHighLight(modelObj);
			LoadModelCallback();
			SetModelGray(isModelGray);
			// OnArtifactLoaded and OnWorldBossEffectLoaded check this flag before creating their
			// objects.
			isLoadModelResSuccess = true;
			
			// -1 means no grade is pending; a pending grade is applied once and then reset to -1.
			if(uiModelArtifactGrade != -1)
			{
				if (textInfo.displayType == EmModelDisplayType.InheritanceRightArtifactInfo || textInfo.displayType == EmModelDisplayType.NormalArtifactInfo
					|| textInfo.displayType == EmModelDisplayType.UpLeftArtifactInfo || textInfo.displayType == EmModelDisplayType.UpRightArtifactInfo)
				{
					SetArtifactOnOffByGrade(modelObj, uiModelArtifactGrade);
					uiModelArtifactGrade = -1;
				}
			}
		}

		/// <summary>
		/// 设置artifactName与grade
		/// </summary>
		/// <param name="tempGrade"></param>
		public void SetArtifactInfo(int tempGrade, int tempId, bool tempIsLoad = false)
		{
			artifactGrade = tempGrade;
			artifactName = string.Empty;
			// A non-positive id leaves artifactName empty.
			if (tempId > 0)
			{
				artifactName = InstanceMarkManager.GetAssetBundleNameByResourseId(tempId, true);
			}
			isLoadArtifact = tempIsLoad;
		}

		/// <summary>
		/// 加载artifact
		/// </summary>
		private void LoadArtifact()
		{
			// OnModelLoaded calls LoadArtifact before it checks isLoadWorldBossEffect, so loading
			// an artifact there skips the world-boss effect.
			isLoadWorldBossEffect = false;
			// Snapshot of the model and artifact names. CreateWeapon compares it with the current
			// values and creates no weapon object if either has changed by then.
			artifactModelPair = new KeyValuePair<string, string>(resName, artifactName);
			if(artifactModelObj != null)
			{
				Destroy(artifactModelObj);
			}
			// A grade above 0 requests the artifact bundle, 0 calls CreateWeapon at once without a
			// load, and a negative grade does neither.
			if (artifactGrade > 0)
			{
				// Recorded so that Release removes this bundle's count.
				loadedArtifactName = artifactName;
				AssetBundleLoader.GetInstance().LoadAsset(artifactName, this.OnArtifactLoaded, TemporaryAssetType.Null);
			} else if (artifactGrade == 0)
			{
				this.CreateWeapon();
			}
			isLoadArtifact = false;
		}

		/// <summary>
		/// 加载特效
		/// </summary>
		private void LoadWorldBossEffect()
		{
			AssetBundleLoader.GetInstance().LoadAsset(MUtils.worldbossEffectName, OnWorldBossEffectLoaded, TemporaryAssetType.Null);
			isLoadArtifact = false;
		}

		private void OnWorldBossEffectLoaded(string asset)
		{
			// The effect is created only after the model load succeeded and while no effect
			// exists, so repeated reuse in LoadModel does not stack copies.
			if (AssetBundleLoader.assets.ContainsKey(asset) && isLoadModelResSuccess && worldBossEffectObj == null)
			{
				UnityEngine.Object assetObj = AssetBundleLoader.assets[MUtils.worldbossEffectName];
				CreateWorldBossEffectObj(assetObj);
			}
		}

		/// <summary>
		/// 创建特效
		/// </summary>
		/// <param name="assetObj"></param>
		private void CreateWorldBossEffectObj(UnityEngine.Object assetObj)
		{
			//先判断model是否已经创建
			if (modelObj == null)
			{
				return;
			}

			// Parented under the model with its local transform reset, so it follows the model.
			worldBossEffectObj = Instantiate(assetObj, Vector3.one, Quaternion.identity) as GameObject;
			worldBossEffectObj.transform.parent = modelObj.transform;
			worldBossEffectObj.transform.localScale = Vector3.one;
			worldBossEffectObj.transform.localPosition = Vector3.zero;
			worldBossEffectObj.transform.localRotation = Quaternion.identity;
			MUtils.SetAllChildLayer(worldBossEffectObj.transform, LayerMask.NameToLayer("RenderTexture"));
			if (worldBossEffectObj.GetComponent<ParticleSystem>() != null)
			{
				worldBossEffectObj.GetComponent<ParticleSystem>().Play();
			}
		}

		/// <summary>
		/// 加载神器回调
		/// </summary>
		private void OnArtifactLoaded(string asset)
		{	
			if (AssetBundleLoader.assets.ContainsKey(asset))
			{
				// The weapon waits until the model has also succeeded. CreateWeapon clears both
				// flags, so the next creation needs fresh successes.
				isLoadArtifactResSuccess = true;
				if (isLoadArtifactResSuccess && isLoadModelResSuccess)
				{
					this.CreateWeapon();
				}
			}
		}

		/// <summary>
		/// 创建武器
		/// </summary>
		private void CreateWeapon()
		{
			isLoadArtifactResSuccess = false;
			isLoadModelResSuccess = false;
			//先判断model是否已经创建
			if (this.modelObj != null)
			{
				SetArtifactOnOffByGrade(modelObj, artifactGrade == 0 ? 0 : artifactGrade); //设置武器显示或隐藏
			}
			
			//查看artifactName是否发生改变
			if (artifactModelPair.Key == resName && artifactModelPair.Value == artifactName && AssetBundleLoader.assets.ContainsKey(artifactName))
			{
				UnityEngine.Object assetObj = AssetBundleLoader.assets[artifactName];
				this.CreateWeaponObj(assetObj);
			}
		}

		/// <summary>
		/// 创建神器
		/// </summary>
		/// <param name="assetObj"></param>
		private void CreateWeaponObj(UnityEngine.Object assetObj)
		{
			//先判断model是否已经创建
			if (modelObj == null)
			{
				return;
			}

			// A model without a WeaponPoint gets no separate weapon object.
			WeaponPoint artifactPoint = modelObj.GetComponentInChildren<WeaponPoint>();
			if(artifactPoint == null)
			{
				return;
			}
			artifactModelObj = Instantiate(assetObj, Vector3.one, Quaternion.identity) as GameObject;
			artifactModelObj.transform.parent = artifactPoint.transform;
			artifactModelObj.transform.localScale = Vector3.one;
			artifactModelObj.transform.localPosition = Vector3.zero;
			artifactModelObj.transform.localRotation = Quaternion.identity;
			SetArtifactOnOffByGrade(artifactModelObj, artifactGrade);
			SetHighLight(artifactModelObj);
			MUtils.SetAllChildLayer(artifactModelObj.transform, LayerMask.NameToLayer("RenderTexture"));
			// Reset after creation, so a later LoadArtifact with no new SetArtifactInfo requests
			// nothing.
			artifactGrade = -1;
		}

		/// <summary>
		/// 设置神器显示状态
		/// </summary>
		private void SetArtifactOnOffByGrade(GameObject obj, int tempGrade)
		{
			// A grade of 3 gives resultGrade 1, so children marked 1 or 3 are shown and the rest
			// hidden. A grade of 0 shows only children marked 0.
			int resultGrade = tempGrade == 0 ? 0 : 1;//如果是0则为默认马克西姆之斧 1为unionRare之上
			// Inactive children are included so that hidden parts can be switched back on.
			ArtifactGrade[] artifactGrade = obj.GetComponentsInChildren<ArtifactGrade>(true);
			foreach(ArtifactGrade grade in artifactGrade)
			{
				grade.gameObject.SetActive(grade.artifactGrade == resultGrade || grade.artifactGrade == tempGrade);
			}
		}

		/// <summary>
		/// 模型资源的回调
		/// </summary>
		private void LoadModelCallback()
		{
			// Reports the first entry's clip length when that entry is one-shot and its clip
			// exists, otherwise 2.5; animationArray must have at least one entry.
			if (modelAni != null && animationArray != null && checkModelAnimTime != null)
			{
				if (modelAni.GetClip(animationArray[0].animtion) != null && animationArray[0].isOnce)
				{
					checkModelAnimTime(modelAni.GetClip(animationArray[0].animtion).length);
				}
				else
				{
					checkModelAnimTime(2.5f);
				}
			}
		}

		/// <summary>
		/// 设置灰度
		/// </summary>
		public void SetModelGray(bool isGray)
		{
			// Stored even without a model so that CreateModel applies it later.
			isModelGray = isGray;
			if (this.modelObj == null)
			{
				return;
			}
			// Only the first material of each renderer receives _IsGray, and particle objects stay
			// hidden while gray.
			float val = isGray ? 2 : 0 ;
			SkinnedMeshRenderer[] skinMesh = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach (SkinnedMeshRenderer skin in skinMesh)
			{
				skin.materials[0].SetFloat("_IsGray", val);
			}
			MeshRenderer[] meshRender = modelObj.GetComponentsInChildren<MeshRenderer>();
			foreach(MeshRenderer mesh in meshRender)
			{
				mesh.materials[0].SetFloat("_IsGray", val);
			}
			ParticleSystem[] particles = modelObj.GetComponentsInChildren<ParticleSystem>();
			foreach (ParticleSystem Particle in particles)
			{
				Particle.gameObject.SetActive(!isGray);
			}
			
			if (modelAni != null)
			{
				if(isGray)
				{
					// Gray plays DaiJi01 and sets stopAnima to 3, so Update stops the animation
					// three frames later. Because Update returns while gray, the sequence does not
					// advance.
					animationIndex = 1;
					modelAni.Play(AniType.DaiJi01.ToString());
					stopAnima = 3;
				}
				else if(!modelAni.isPlaying)
				{
					modelAni.Play();
				}
			}
		}

		/// <summary>
		/// 设置alpha值
		/// </summary>
		public void SetModelAlpha(float val)
		{
			if (this.modelObj == null)
			{
				return;
			}
			// Only the first material of skinned renderers is affected; plain mesh renderers keep
			// their alpha.
			SkinnedMeshRenderer[] skinMesh = modelObj.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach (SkinnedMeshRenderer skin in skinMesh)
			{
				skin.materials[0].SetFloat("_Alpha", val);
			}
		}

		/// <summary>
		/// 设置高光材质
		/// </summary>
		public void SetHighLight(GameObject obj)
		{
			Renderer[] renders = obj.GetComponentsInChildren<Renderer>(true);
			foreach (Renderer render in renders)
			{
				// Only materials using the Actor/Fantasy shader receive the cube and flow
				// textures.
				if (render.material.shader.name == "Actor/Fantasy")
				{
					render.material.SetTexture("_Cube", cubeTexture);
					render.material.SetTexture("_FlowTex", flowTexture);
				}
			}
		}

		/// <summary>
		/// 设置动画数组
		/// </summary>
		public void SetAnimaArray(ModelAnimation[] array)
		{
			animationArray = array;
			// The new sequence starts from its first entry on the next Update.
			AniReset();
		}

		/// <summary>
		/// 重置动画
		/// </summary>
		private void AniReset()
		{
			if (modelAni != null)
			{
				modelAni.Stop();
				// Zero duration makes the next Update start an entry immediately.
				aniDuration = 0;
				animationIndex = 0;
			}
		}

		public void AddButterflyInMode(GameObject butterflyObj)
		{
			// Each call replaces the reference, and Release destroys only the instance held here.
			ButterflyObj = GameObject.Instantiate(butterflyObj) as GameObject;
			ButterflyObj.transform.parent = this.transform;
			MUtils.SetAllChildLayer(ButterflyObj.transform, LayerMask.NameToLayer("RenderTexture"));
			ButterflyObj.transform.localScale = Vector3.one;
			ButterflyObj.transform.localPosition = Vector3.zero;
		}

		void Update()
		{
			// The stopAnima countdown runs before the gray check, so it still finishes while gray.
			if (stopAnima > 0)
			{
				stopAnima--;
				if (stopAnima == 0)
				{
					if (modelAni != null)
					{
						modelAni.Stop();
					}
				}
			}
			if(isModelGray)//模型置灰了。。。
			{
				return;
			}
			if(modelAni == null)
			{
				return;
			}
			// The current entry is held by counting aniDuration down in seconds.
			if (this.aniDuration > 0)
			{
				this.aniDuration -= Time.deltaTime;
				return;
			}
			// Trace with animationArrayA. Index 0 plays ChuSheng01 once for its clip length, index
			// 1 loops DaiJi01 for 4 s and index 2 loops ZhanDouDaiJi01 for 4 s. Index then reaches
			// 3; entry 0 is isOnce, so index goes back to 1 and the one-shot entry is never
			// repeated.
			ModelAnimation ani = this.animationArray[this.animationIndex];
			AnimationClip aniclip = modelAni.GetClip(ani.animtion);
			this.animationIndex++;
			if (this.animationIndex >= this.animationArray.Length)
			{
				if (this.animationArray[0].isOnce)
				{
					this.animationIndex = 1;
				}
				else
				{
					this.animationIndex = 0;
				}
			}
			// The index has already advanced and aniDuration is still 0, so an entry with a
			// missing clip is skipped on the next frame.
			if (aniclip == null)
			{
				return;
			}
			modelAni.Play(ani.animtion);
			// A time of 0 plays the clip once and waits its length; otherwise the clip loops for
			// time seconds.
			if (ani.time == 0)
			{
				modelAni.wrapMode = WrapMode.Once;
				this.aniDuration = aniclip.length;
			}
			else
			{
				this.modelAni.wrapMode = WrapMode.Loop;
				this.aniDuration = ani.time;
			}
		}

		public bool isPlayAni(string aniName)
		{
			if(modelAni == null)
			{
				return false;
			}
			return modelAni.IsPlaying(aniName);
		}
		/// <summary>
		/// Bundle name of the newest request.
		/// </summary>
		public string resName;

		/// <summary>
		/// Bundle name of the instance now shown; it matches resName once that load has completed.
		/// </summary>
		public string lastResName;
		public string shadername = string.Empty;
		public GameObject modelObj = null;

		[HideInInspector]
		public bool isModelGray = false;
		private Animation modelAni = null;
		public Texture cubeTexture;
		public Texture flowTexture;
		private int animationIndex = 0;
		private float aniDuration = 0;

		private ModelAnimation[] animationArray;
		private ModelDisplayInfo textInfo;
		//所有蝴蝶
		private GameObject ButterflyObj;
		//神器
		private int artifactGrade = -1;// 默认 < 0 没有神器,等于0有默认神器，大于0有 神器需要加载
		private int uiModelArtifactGrade = -1;//在ui传入，等待改变为正式artifactGrade
		private string artifactName;
		private string loadedArtifactName;
		private bool isLoadArtifact = false;
		private bool isLoadArtifactResSuccess = false;
		private bool isLoadModelResSuccess = false;//神器与model兄弟谁先加载完成，谁负责加载神器；
		private bool isLoadWorldBossEffect = false;
		
		private KeyValuePair<string, string> artifactModelPair = new KeyValuePair<string, string>();
		private GameObject artifactModelObj = null;
		private GameObject worldBossEffectObj = null;
		/// <summary>
		/// Static: shared by all controllers.
		/// </summary>
		private static CheckModelAnimTime checkModelAnimTime;
		//释放计数
		private static int releaseModelCount = 0;
		
		/// <summary>
		/// Frames left before Update stops the animation; 0 means no stop is pending.
		/// </summary>
		private int stopAnima = 0;
	}
