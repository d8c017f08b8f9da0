<Form>
  <NumberEdit Name="sx" DataField="sx" />
  <NumberEdit Name="xx" DataField="xx" />
  <NumberEdit Name="kc" DataField="kc" />
  <Button Name="__button1" Text="确定事件" />
</Form>
