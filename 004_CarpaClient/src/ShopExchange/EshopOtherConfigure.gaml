<Form>
  <CheckBox Name="summary" DataField="summary" />
  <CheckBox Name="buyermsg" DataField="buyermsg" />
  <CheckBox Name="salecomment" DataField="salecomment" />
  <CheckBox Name="recaddr" DataField="recaddr" />
  <CheckBox Name="contactway" DataField="contactway" />
  <CheckBox Name="receiver" DataField="receiver" />
  <CheckBox Name="buyeraccount" DataField="buyeraccount" />
  <RadioButtonList Name="Stock" />
  <Button Name="__button1" Text="doSubmit" />
</Form>
