<Form>
  <RadioButtonList Name="radioMenuList" />
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn2" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn3" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn4" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn5" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn6" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn7" />
  </XWGrid>
  <TextEdit Name="tpower" />
  <Button Name="btnSelectOK" Text="doSelectOK" />
</Form>
