<Form>
  <RadioButton Name="radio1" Text="Switching to template mode needs a saved template" />
  <RadioButton Name="radio2" Text="Switching to template mode needs a saved template" />
  <RadioButtonList Name="radioMenuList" />
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__占grid占checkBoxColumn1" />
    <CheckBoxColumn Name="__占grid占checkBoxColumn2" />
    <CheckBoxColumn Name="__占grid占checkBoxColumn3" />
    <CheckBoxColumn Name="__占grid占checkBoxColumn4" />
    <CheckBoxColumn Name="__占grid占checkBoxColumn5" />
    <CheckBoxColumn Name="__占grid占checkBoxColumn6" />
    <CheckBoxColumn Name="__占grid占checkBoxColumn7" />
  </XWGrid>
  <Button Name="btnOK" Text="Saves the full server list" />
  <Button Name="btnCopyPower" Text="doCopyPower" />
  <Button Name="btnSaveAsPower" Text="The Ok handler is attached after ExecuteModal returns" />
</Form>
