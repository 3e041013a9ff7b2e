using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(IncludeInSchema = false)]
public enum ItemChoiceType
{
    СвИП,
    СвИнНеУч,
    СвЮЛУч,
    СвЮлНеУч,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum СумАкцизТипБезАкциз
{
    [XmlEnum("без акциза")]
    безакциза,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum СумНДСТипБезНДС
{
    [XmlEnum("без НДС")]
    безНДС,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлВерсФорм
{
    [XmlEnum("5.01")]
    Item501,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлДокументКНД
{
    [XmlEnum("1115125")]
    Item1115125,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлДокументПодписантОблПолн
{
    [XmlEnum("0")]
    Item0,
    [XmlEnum("1")]
    Item1,
    [XmlEnum("2")]
    Item2,
    [XmlEnum("3")]
    Item3,
    [XmlEnum("4")]
    Item4,
    [XmlEnum("5")]
    Item5,
    [XmlEnum("6")]
    Item6,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлДокументПодписантСтатус
{
    [XmlEnum("1")]
    Item1,
    [XmlEnum("2")]
    Item2,
    [XmlEnum("3")]
    Item3,
    [XmlEnum("4")]
    Item4,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлДокументСвСчФактГрузОтОнЖе
{
    [XmlEnum("он же")]
    онже,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлДокументТаблСчФактСведТовДопСведТовПрТовРаб
{
    [XmlEnum("1")]
    Item1,
    [XmlEnum("2")]
    Item2,
    [XmlEnum("3")]
    Item3,
    [XmlEnum("4")]
    Item4,
    [XmlEnum("5")]
    Item5,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлДокументТаблСчФактСведТовНалСт
{
    [XmlEnum("0%")]
    Item0,
    [XmlEnum("10%")]
    Item10,
    [XmlEnum("18%")]
    Item18,
    [XmlEnum("20%")]
    Item20,
    [XmlEnum("10/110")]
    Item10110,
    [XmlEnum("18/118")]
    Item18118,
    [XmlEnum("20/120")]
    Item20120,
    [XmlEnum("без НДС")]
    безНДС,
    [XmlEnum("НДС исчисляется налоговым агентом")]
    НДСисчисляетсяналоговымагентом,
}

[Serializable]
[GeneratedCode("xsd", "4.0.30319.33440")]
[XmlType(AnonymousType = true)]
public enum ФайлДокументФункция
{
    СЧФ,
    СЧФДОП,
    ДОП,
}
