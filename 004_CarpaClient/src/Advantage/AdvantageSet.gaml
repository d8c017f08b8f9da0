<Form>
  <RadioButton Name="r1" Text="doChangeQuery" />
  <RadioButton Name="r2" Text="doChangeQuery" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="btnOk" Text="doQuery" />
  <XWGrid Name="grid">
    <Column DataField="lowqty" />
    <Column DataField="highqty" />
    <Column DataField="advantage_total1" />
    <Column DataField="advantage_total" />
  </XWGrid>
  <Button Name="__button1" Text="doAdd" />
  <Button Name="__button2" Text="doMod" />
  <Button Name="__button3" Text="doDel" />
</Form>
