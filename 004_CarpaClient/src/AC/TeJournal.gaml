<Form>
  <XWSelectorEdit Name="stype" />
  <Label Name="finishday" DataField="finishday" />
  <DateEdit Name="beginday" DataField="beginday" />
  <DateEdit Name="endday" />
  <RadioButtonList Name="type" />
  <Button Name="__button1" Text="生成日记账凭证" />
</Form>
