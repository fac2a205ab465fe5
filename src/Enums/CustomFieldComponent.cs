namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Repräsentiert die unter Umständen mehreren Bestandteile einer dynamischen Eigenschaft, da diese nicht immer nur aus einem Wert bestehen muss.
    /// Ein Booleanwert ist beispielsweise nur einteilig, jedoch bestehen Kalkulationsschemazuschlagsätze aus ValueAndUnit+ValueIsManual.
    /// Ein und derselbe dynamische Eigenschaftstyp, der dynamische Eistabt "Zuschlagssatz" bestätht somit aus mehreren Komponenton, um vollständig versorgen werden zu künnen.
    /// Ein weiteres Beispiel: 'pst' kann keine Währung sein. Dadurch besteht der dynamische Typ 'Resourcen- / Werkzeugsatz' ebenfalls aus zwei Komponenten: Der/den insgesamt zu vergetenden Beträgen und dessen dazugehörige Währung
    /// </summary>
    public enum CustomFieldComponent {
        /// <summary>
        /// Zero means no component is addressed; a single-part field uses Value alone.
        /// </summary>
        None = 0,
        Value = 1,
        /// <summary>
        /// Paired with Value for fields whose value can be entered by hand, such as overhead rates.
        /// </summary>
        ValueIsManual = 2,
        ValueUoM = 3,
        ValueCurrency = 4
    }
}
