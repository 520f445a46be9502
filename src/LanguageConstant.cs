/*
 * Gives Unity's SystemLanguage.Chinese one named constant to compare against.
 */
using UnityEngine;

public class LanguageConstant
{
    public const SystemLanguage ChineseType = SystemLanguage.Chinese;
}
