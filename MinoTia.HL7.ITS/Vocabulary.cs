/*
 * Enumerations of HL7 v3 and CDA R2 coded values that XmlSerializer writes into documents, each as
 * its member name unless an XmlEnum attribute gives another code. Every enum is a separate type,
 * so the same code in two enums gives two unrelated values, and converting between them must go by
 * name, not by number.
 */
using System.Xml.Serialization;

namespace MinoTia.HL7.ITS
{
    // HL7 v3 / CDA R2 vocabulary codes. Where the model names one code under two names, both
    // names share one value and the code is the XML name.

    public enum ActClass
    {
        /// <summary>
        /// First member, so it has value 0: a field of this type left unset holds it and is written
        /// as ENC.
        /// </summary>
        [XmlEnum("ENC")] _Encounter,
        PROC,
        /// <summary>
        /// Procedure equals PROC (value 1), and both carry the XML name PROC, so either name
        /// serializes to the same code.
        /// </summary>
        [XmlEnum("PROC")] Procedure = PROC,
        ROIOVL,
        SBADM,
        ACT,
        OBS
    }

    public enum ActClassDocument { DOC }

    public enum ActClassObservation { OBS }

    public enum ActClassRoot { ACT }

    /// <summary>
    /// SPLY is value 0, so an unset field of this type holds SPLY.
    /// </summary>
    public enum ActClassSupply { SPLY, ACT }

    public enum ActMood
    {
        EVN,
        /// <summary>
        /// Shares value 0 with EVN, the default of an unset field, and both are written as EVN.
        /// </summary>
        [XmlEnum("EVN")] _Eventoccurrence = EVN,
        CRT,
        INT,
        RQO,
        PRMS,
        PRP,
        DEF
    }

    public enum ActRelationshipType { PRCN, COMP, REFR, SUBJ }

    public enum ContextControl
    {
        /// <summary>
        /// The C# name differs from the code, so XmlEnum supplies OP; as the first member it is
        /// also the value 0 default.
        /// </summary>
        [XmlEnum("OP")] OverridingPropagating,
        [XmlEnum("OP")] Val_OP = OverridingPropagating,
        AN,
        AP,
        ON
    }

    public enum EntityClass { PSN, ORG, PLC, ENT }

    public enum EntityClassDevice { DEV }

    public enum EntityClassManufacturedMaterial
    {
        MMAT,
        [XmlEnum("MMAT")] Val_MMAT = MMAT
    }

    public enum EntityClassOrganization { ORG }

    public enum EntityClassRoot { ENT }

    public enum EntityDeterminer
    {
        INSTANCE,
        [XmlEnum("INSTANCE")] Instance = INSTANCE,
        KIND
    }

    public enum EntityDeterminerDetermined
    {
        KIND,
        [XmlEnum("KIND")] Val_KIND = KIND
    }

    public enum ParticipationPhysicalPerformer { PRF }

    public enum ParticipationTargetSubject { SBJ }

    public enum ParticipationType
    {
        AUT,
        CSM,
        PRD,
        SPC,
        INF,
        [XmlEnum("INF")] Val_INF = INF,
        PRF,
        SBJ,
        LOC,
        DEV,
        REF,
        LA
    }

    public enum RoleClass { PART, ROL }

    public enum RoleClassAssignedEntity
    {
        ASSIGNED,
        [XmlEnum("ASSIGNED")] AssignedEntity = ASSIGNED
    }

    public enum RoleClassAssociative { ASSIGNED, PRS, NOK, ECON, GUARD }

    /// <summary>
    /// The only member, written as MANU rather than as its C# name.
    /// </summary>
    public enum RoleClassManufacturedProduct { [XmlEnum("MANU")] ManufacturedProduct }

    public enum RoleClassMutualRelationship { PRS, NOK, ECON, GUARD, CAREGIVER }

    public enum RoleClassRoot { ROL }

    public enum RoleClassSpecimen { SPEC }

    public enum x_ActClassDocumentEntryAct { ACT, ACCM, CONS, CTTEVENT, INC, INFRM, PCPR, REG, SPCTRT }

    public enum x_ActClassDocumentEntryOrganizer { CLUSTER, BATTERY }

    public enum x_ActMoodDocumentObservation { EVN, INT, DEF, GOL, PRMS, PRP, RQO }

    public enum x_ActRelationshipDocument_X { RPLC, APND, XFRM }

    public enum x_ActRelationshipEntry { COMP, DRIV }

    public enum x_ActRelationshipEntryRelationship { COMP, CAUS, GEVL, MFST, REFR, RSON, SAS, SPRT, SUBJ, XCRPT }

    public enum x_ActRelationshipExternalReference { REFR, ELNK, RPLC, SPRT, SUBJ, XCRPT }

    public enum x_DocumentActMood { EVN, INT, APT, ARQ, DEF, PRMS, PRP, RQO }

    public enum x_DocumentEncounterMood { EVN, INT, APT, ARQ, PRMS, PRP, RQO }

    public enum x_DocumentProcedureMood { EVN, INT, APT, ARQ, DEF, PRMS, PRP, RQO }

    public enum x_DocumentSubject { PRS, PAT }

    public enum x_DocumentSubstanceMood { INT, EVN, PRMS, PRP, RQO }

    public enum x_InformationRecipient_X { PRCP, TRC }

    public enum x_InformationRecipientRole_X { IRCP, ASSIGNED }

    /// <summary>
    /// The @ only escapes the C# keyword, so the member's name, and its XML text, is char.
    /// </summary>
    public enum align { left, center, right, justify, @char }

    public enum valign { top, middle, bottom, baseline }

    public enum scope { row, col, rowgroup, colgroup }

    public enum frame { @void, above, below, hsides, lhs, rhs, vsides, box, border }

    public enum rules { none, groups, rows, cols, all }

    public enum revised { insert, delete }

    public enum listType { ordered, unordered }
}
