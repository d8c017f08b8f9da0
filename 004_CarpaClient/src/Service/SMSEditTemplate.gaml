<Form>
  <TextEdit Name="SMSTemplateUserCode" />
  <TextEdit Name="SMSTemplateFullName" />
  <DropDownEdit Name="SMSTemplateType" />
  <DropDownEdit Name="SMSTemplateBillType" />
  <Button Name="BtnParems" Text="btnShowPram" />
  <MemoEdit Name="SMSTemplateContent" />
  <MemoEdit Name="SMSTemplateComment" />
  <Button Name="__button1" Text="Validation stops at the first failed check" />
  <CloseButton Name="btnClose" />
</Form>
