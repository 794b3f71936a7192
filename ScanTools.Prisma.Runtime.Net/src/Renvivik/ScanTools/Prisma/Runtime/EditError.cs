using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Renvivik.ScanTools.Prisma.ApplicationDefinition;
using ScanToolsLink;


namespace Renvivik.ScanTools.Prisma.Runtime {

  /// <summary>
  /// Object that encapsulates the details of a logical error, principally that the message
  /// attributed to the cause of the error is not that of the data extraction layer, but
  /// rather a message that is task-dominant, and convenient to match with the provided code.
  /// </summary>
  public sealed class EditError {
    /// <summary>
    /// This defines the EditRule object to which this error is directly applicable.
    /// That is, it is a direct reference to the object which held the criteria for the validation.
    /// </summary>
    public readonly EditRule EditRule;

    /// <summary>
    /// This defines the sheet number on which the error occurred.
    /// </summary>
    public readonly int SheetNumber;
    
    /// <summary>
    /// This defines the semantic error as interpreted by the Prisma API.
    /// </summary>
    public readonly EditErrorCode Code;

    /// <summary>
    /// This defines that name of the field that is incorrect.
    /// </summary>
    public readonly string FieldName;

    /// <summary>
    /// This defines the overall message to present to the user as a supplemental explanation
    /// of why the error occurred.
    /// </summary>
    public readonly string Message;

    /// <summary>
    /// This defines the textual message from Prisma as is.
    /// </summary>
    private string kernelMessage;

    /// <summary>
    /// This defines the gross value of the field.
    /// </summary>
    public readonly string Value;

    /// <summary>
    /// This defines the number of omitted digits.
    /// </summary>
    public readonly int Omits;

    /// <summary>
    /// This defines the number of multiple digits.
    /// </summary>
    public readonly int Multiples;

    /// <summary>
    /// This defines the full complement of resolved messages.
    /// </summary>
    public readonly string[] Messages;

    /// <summary>
    /// This primary constructor has factory support in the EditErrorFactory class.
    /// Note that this object will carry the Kernel's 'message' as well as the localized
    /// 'Messages'; the 'Message' here will be composite (a join of all of the 'Messages').
    /// </summary>
    internal EditError(
      EditRule editRule,
      int sheetNumber,
      EditErrorCode code,
      string kernelMessage,
      string[] messages,
      string value,
      int omits,
      int multiples) {
      // editRule must be non-null, and messages must be non-null; both are dereferenced below.
      EditRule = editRule;
      SheetNumber = sheetNumber;
      Code = code;
      this.kernelMessage = kernelMessage;
      FieldName = editRule.FieldName;
      Messages = messages;
      //construct the standard error.
      StringBuilder composite = new StringBuilder();
      // Parts are separated by two spaces, with none before the first; an empty array gives an
      // empty composite.
      bool requiresSemi = false;
      int index = 0;
      while(index < messages.Length) {
        string messagePart = messages[index];
        if(requiresSemi)
          composite.Append("\x20\x20");
        requiresSemi = true;
        composite.Append(messagePart);
        ++index;
      }
      // The composite replaces the kernel text, which is kept separately in KernelMessage.
      // Example: parts "A","B", field "Age", value "7" give "\tA  B\r\n\t\t\tAge: '7'".
      Message = string.Format("\t{0}\r\n\t\t\t{1}: '{2}'", composite.ToString(), editRule.FieldName, value);
      Value = value;
      Omits = omits;
      Multiples = multiples;
    }

    /// <summary>
    /// This reveals the message that was provided by Prisma.
    /// </summary>
    public string KernelMessage {
      get {
        return kernelMessage;
      }
      set {
        kernelMessage = value;
      }
    }

    /// <summary>
    /// Override that simply reveals the resolved message.
    /// </summary>
    public sealed override string ToString() { return Message; }
  }

  /// <summary>
  /// This class bridges the textual-resources with Prisma error-reporting.
  /// </summary>
  public class EditErrorFactory {

    /// <summary>
    /// Appends the messages describing whether the field is required and its value range.
    /// </summary>
    internal void MakePosteriorMessage(List<string> messages, EditRule editRule, EditErrorCode code) {
      // The required/optional line is always added first, before any range text.
      EditErrorCode requiredEditErrorReferenceCode = editRule.Required == false ? EditErrorCode.Optional : EditErrorCode.Required;
      string requiredOptional = editErrorMessages.GetString(requiredEditErrorReferenceCode, false);
      messages.Add(requiredOptional);

      bool hasFrom = !string.IsNullOrWhiteSpace(editRule.ValueRangeFrom);

      bool hasTo = !string.IsNullOrWhiteSpace(editRule.ValueRangeTo);

      // Dates in partial edits are shown as plain values, since only part of the field is checked.
      bool isDate = ((editRule.EditRuleType != EditRuleType.PartialEdits)
        & (editRule.Field.DataType == FieldType.Date));
      bool displayAsDate = isDate;

      // Only the bounds that are present are reported; with neither bound no range message is
      // added.
      if (hasFrom) {
        if (hasTo) {
          string text = editErrorMessages.GetString(EditErrorCode.BothBounds, false);
          string message;
          if (displayAsDate)
            message = string.Format(text, editRule.DateRangeFrom, editRule.DateRangeTo);
          else
            message = string.Format(text, editRule.ValueRangeFrom, editRule.ValueRangeTo);
          messages.Add(message);
        }
        else {
          // With only a From bound the LowerBound text names the From value, and the reverse
          // below.
          string text = editErrorMessages.GetString(EditErrorCode.LowerBound, false);
          string message;
          if (displayAsDate)
            message = string.Format(text, editRule.DateRangeFrom);
          else
            message = string.Format(text, editRule.ValueRangeFrom);
          messages.Add(message);
        }
      }
      else {
        if (hasTo) {
          string text = editErrorMessages.GetString(EditErrorCode.UpperBound, false);
          string message;
          if (displayAsDate) {
            message = string.Format(text, editRule.DateRangeTo);
          }
          else
            message = string.Format(text, editRule.ValueRangeTo);
          messages.Add(message);
        }
      }
    }

    /// <summary>
    /// This is the standard factory that will be invoked by the API to report
    /// edit errors.
    /// </summary>
    internal EditError MakeEditError(
      EditRule editRule,                //Note the field-offset is zero-based.
      int sheetNumber,
      EditErrorCode code,
      string providerMessage,
      string value,
      int omits,
      int multiples) {
      // The caller's code is kept for the result, because code is remapped below only to pick
      // message text.
      EditErrorCode savedCode = code;

      //Basic message is subsumed in the error, never modified.
      string message = string.Format("\t{0}\r\n\t\t\t{1}: '{2}'",
        providerMessage, editRule.FieldName, value);

      FieldType fieldType = editRule.Field.DataType;

      List<string> messages = new List<string>();

      if (editRule.EditRuleType == EditRuleType.PartialEdits) {
        // FieldOffset is zero-based, so +1 shows a one-based start. Example: offset 2, length 3
        // gives positions 3 to 5.
        string sequence = string.Format(
          editErrorMessages.GetString(EditErrorCode.PartialEditsLeader, false),
          editRule.FieldOffset + 1,
          editRule.FieldOffset + editRule.Length);
        messages.Add(sequence);
      }

      if (code == EditErrorCode.Normal) {
        messages.Add(editErrorMessages.GetString(EditErrorCode.Normal, false));
      }
      else {
        // Any setting other than Optional adds the mandatory-correction notice ahead of the
        // reason.
        if (editRule.Correction != Correction.Optional) {
          string glue = editErrorMessages.GetString(EditErrorCode.CorrectionIsMandatory, false);
          messages.Add(glue);
        }

        if (editRule.EditRuleType == EditRuleType.CheckSum) {
          // Checksum rules report Confidence as is; every other code is shown as Graybox.
          code = (code == EditErrorCode.Confidence) ? code : EditErrorCode.Graybox;
          messages.Add(editErrorMessages.GetString(code, false));
        }

        //skip checks for these field types
        bool isPositional;
        // Positional fields report mark counts instead of justification and completeness reasons.
        switch (fieldType) {
        case FieldType.PositionalChar:
        case FieldType.PositionalNumeric:
          isPositional = true;
          break;
        default:
          isPositional = false;
          break;
        }

        if (!isPositional) {
          // Completeness overrides the caller's code for selecting the reason text, so the shown
          // reason follows the rule setting.
          switch (editRule.Completeness) {
          case EditCompleteness.LeftJustified:
            code = EditErrorCode.NotLeftJustified;
            break;

          case EditCompleteness.RightJustified:
            code = EditErrorCode.NotRightJustified;
            break;

          case EditCompleteness.NoMultipleMarks:
            code = EditErrorCode.HasMultipleMarks;
            break;

          case EditCompleteness.Complete:
          case EditCompleteness.PreslugEdit:
            if ((editRule.EditRuleType != EditRuleType.PartialEdits)
              & (editRule.Field.DataType == FieldType.Date)) {
              code = EditErrorCode.BadDate;
            }
            else if (code == EditErrorCode.Blank || code == EditErrorCode.AlwaysDisplay) {
              code = EditErrorCode.Completeness;
            }
            break;

          case EditCompleteness.Mod10CheckDigit:
            code = EditErrorCode.DocMod10;
            break;
          }

          string reason = editErrorMessages.GetString(code, false);
          // Codes with no resource text add nothing, and Blank is never added.
          if (!string.IsNullOrWhiteSpace(reason)) {
            if (code == EditErrorCode.DocMod10) {
              // The DocMod10 text takes the multiples count as its only placeholder.
              messages.Add(string.Format(reason, multiples));
            }
            else if (code != EditErrorCode.Blank)
              messages.Add(reason);
          }

          MakePosteriorMessage(messages, editRule, code);
        }
        else {
          // Placeholder order for the ItemQuality text: {0} allowed missing, {1} actual omits, {2}
          // allowed multiples, {3} actual multiples.
          string[] values = new string[] {
            editRule.MaxAllowableMissingMarks.ToString(),
            omits.ToString(),
            editRule.MaxAllowableMultipleMarks.ToString(),
            multiples.ToString()};

          messages.Add(string.Format(
            editErrorMessages.GetString(EditErrorCode.ItemQuality, false)
            , values));

          MakePosteriorMessage(messages, editRule, code);
        }
      }

      // The kernel message passed here is the formatted provider text; Message is rebuilt from the
      // localized parts.
      return new EditError(editRule, sheetNumber, savedCode, message,
        messages.ToArray(), value, omits, multiples);
    }

    /// <summary>
    /// Created with the thread UI culture current when the factory is constructed.
    /// </summary>
    internal readonly ResourceManager<EditErrors> editErrorMessages = new ResourceManager<EditErrors>();
  }
}
