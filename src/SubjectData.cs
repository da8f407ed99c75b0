using UnityEngine;

/// <summary>
/// 教科データ
/// </summary>
public class SubjectData {
    /// <summary>
    /// Values run 0 to 10 in declared order; inserting a member shifts every later code.
    /// </summary>
    public enum SubjectName
    {
        Subject00, //数と計算
        Subject01, //図形
        Subject02, //数と計算（２）
        Subject03, //量と測定
        Subject04, //変化と関係
        Subject05, //データの活用
        Subject06, //Ｃ＋＋プログラミング
        Subject07, //情報セキュリティ

        Subject08, //動物を知る
        Subject09, //動物について
        Subject10, //総合問題
        /// <summary>
        /// SubjectExamination is pinned to 100, apart from the sequential codes, so new subjects
        /// can be added without reaching it.
        /// </summary>
        SubjectExamination = 100 //検定前確認
    };
}
