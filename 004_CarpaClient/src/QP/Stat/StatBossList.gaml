<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="hint" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:TreeGrid Name="grid" />
  <Button Name="__button1" Text="DoConfig" />
</Form>
