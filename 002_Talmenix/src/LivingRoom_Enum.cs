/*
 * Groups the living-room enums: a top style, then sub-states for dress-up shadow, help-toy stages,
 * furniture arranging and its shadow step, toy saving, normal progress, furniture fixes and QiQi
 * position steps. Several reuse member names such as Normal, Success and Failed, so values must be
 * qualified by their enum.
 */
using UnityEngine;

public enum LivingRoom_Style
{
    Normal,
    HelpToy,
    DressUpShadow
}

public enum LivingRoom_DressUpShadow
{
    CreateShadow,
    DressUpShadow
}

public enum LivingRoom_HelpToy
{
    Normal,
    ArrangementFurniture,
    ArrangFurnitureShadow,
    SaveToy

}

public enum LivingRoom_HelpToy_ArrangeFurniture
{
    BeforDrag,
    Normal, 
    NormalDrag,
    Success,
    Failed
}

public enum LivingRoom_HelpToy_ArrangeFurnitureShadow
{
    BeforeNormal,
    Normal,
    Success,
    Failed
}

public enum LivingRoom_HelpToy_Arrange
{
    Cupboard,
    Sofa,
    CupboardAndSofa
}

public enum LivingRoom__HelpToy_SaveToy
{
    BeforeHuaXia,
    HuaXia,
    AfterHuaXia
}

public enum LivingRoom_Normal
{
   BeforeHelp,
   EndHelp
}


public enum LivingRoom_FurnitureFix
{
    SofaPedal,
    CupboardPedal,
    CupboardSofa
}
public enum LivingRoom_QiqiPos
{
    Start,
    RunToSave,
    StandBeforeBookcase,
    BearshadowJump,
    StandOnSofa,
    EndThink
}
