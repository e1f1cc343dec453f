/*
 * Inherits every behaviour of FbJieSuanWinTitleAnimation unchanged and adds nothing of its own.
 */
using UnityEngine;

public class FbJieSuanLostTitleAnimation : FbJieSuanWinTitleAnimation {

}
