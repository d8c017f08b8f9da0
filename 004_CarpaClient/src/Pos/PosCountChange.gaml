<Form>
  <MemoEdit Name="mesMemo" />
  <Button Name="b_poscount" Text="PosCountChange" />
</Form>
